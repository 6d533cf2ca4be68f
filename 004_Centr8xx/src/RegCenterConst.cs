/*
 * Shared read-only strings: the application caption, two request form titles and the registry path
 * for certificate layouts.
 */
namespace RegCenterApp {
    class RegCenterConst {

        public static readonly string appCaption = "Программа регистрации ключей СКЗИ";
        public static readonly string grCertsSettings = @"Software\VELVERO\RegCenter\Layouts\Certificates";

        public static readonly string frmReqSignStrARMSEC = "Заявка на ключ администратора";
        public static readonly string frmReqSignStrARMOTHER = "Заявка на ключ ЭЦП";
       
    }
}
