/*
 * Gathers certificate request fields through write-only properties and serializes them into UTF-8
 * XML byte arrays shaped as root/tbsData. GetSignRequest and GetEncRequest write the same layout:
 * document purpose and reason, a name/rdn block of name_form entries, validity dates, public key
 * info with algorithm parameters, extensions (key usage flags, subject alternative names cut from
 * RegNum, one extended key usage) and a distribution group. They differ in the fixed algorithm_id,
 * the set and order of parameters, and how RegNum is split. GetRevokedRequest ignores the stored
 * fields and builds a short document from a serial number and the current UTC time.
 */
namespace RegCenterApp
{
    using System;
    using System.CodeDom.Compiler;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Класс заявок для Центра Регистрации
    /// </summary>
    public class Request
    {
        /// <summary>
        /// Цель документа
        /// </summary>
        public String DocPurpose
        {
            // Every property in this class has only a setter, so a value set here can be seen
            // again only inside the XML produced by GetSignRequest or GetEncRequest.
            set
            {
                docPurpose = value;
            }
        }

        /// <summary>
        /// Written as the reason element by GetSignRequest and GetEncRequest; GetRevokedRequest
        /// writes its own fixed reason and ignores this value.
        /// </summary>
        public String Reason
        {
            set
            {
                reason = value;
            }
        }

        /// <summary>
        /// CountryCode through Nick each fill one name_form element of the rdn block, and they are
        /// written there in the same order as they are declared here.
        /// </summary>
        public String CountryCode
        {
            set
            {
                countryCode = value;
            }
        }

        public String Region
        {
            set
            {
                region = value;
            }
        }

        public String Town
        {
            set
            {
                town = value;
            }
        }

        public String Address
        {
            set
            {
                address = value;
            }
        }

        public String Email
        {
            set
            {
                email = value;
            }
        }

        public String Organization
        {
            set
            {
                organization = value;
            }
        }

        public String Department
        {
            set
            {
                department = value;
            }
        }

        public String Surname
        {
            set
            {
                surname = value;
            }
        }

        public String Name
        {
            set
            {
                name = value;
            }
        }

        public String Initials
        {
            set
            {
                initials = value;
            }
        }

        public String ID
        {
            set
            {
                id = value;
            }
        }

        public String Phone
        {
            set
            {
                phone = value;
            }
        }

        public String Position
        {
            set
            {
                position = value;
            }
        }

        public String Nick
        {
            set
            {
                nick = value;
            }
        }

        /// <summary>
        /// Copied unchanged into not_before, with no parsing or format check, so whatever text is
        /// set here is exactly what the request carries.
        /// </summary>
        public String DateStart
        {
            set
            {
                dateStart = value;
            }
        }

        /// <summary>
        /// Copied unchanged into not_after, next to DateStart inside the validity element.
        /// </summary>
        public String DateStop
        {
            set
            {
                dateStop = value;
            }
        }

        public String AlgorithmID
        {
            set
            {
                algorithmID = value;
            }
        }

        /// <summary>
        /// ParamP, ParamR and ParamL appear in both request kinds; ParamQ, ParamA and ParamH are
        /// written only by GetSignRequest, and ParamG only by GetEncRequest.
        /// </summary>
        public String ParamP
        {
            set
            {
                paramP = value;
            }
        }

        public String ParamQ
        {
            set
            {
                paramQ = value;
            }
        }

        public String ParamA
        {
            set
            {
                paramA = value;
            }
        }

        public String ParamR
        {
            set
            {
                paramR = value;
            }
        }

        public String ParamL
        {
            set
            {
                paramL = value;
            }
        }

        public String ParamH
        {
            set
            {
                paramH = value;
            }
        }

        public String ParamG
        {
            set
            {
                paramG = value;
            }
        }

        /// <summary>
        /// Written as the text of the public_key element, right after the algorithm block, in both
        /// GetSignRequest and GetEncRequest.
        /// </summary>
        public String PublicKey
        {
            set
            {
                publicKey = value;
            }
        }

        /// <summary>
        /// Each KeyUsage_* value becomes one attribute of the key_usage element; the attribute is
        /// always written, so an unset flag appears as an empty attribute value.
        /// </summary>
        public String KeyUsage_DS
        {
            set
            {
                keyUsage_DS = value;
            }
        }

        public String KeyUsage_NR
        {
            set
            {
                keyUsage_NR = value;
            }
        }

        public String KeyUsage_KE
        {
            set
            {
                keyUsage_KE = value;
            }
        }

        public String KeyUsage_DE
        {
            set
            {
                keyUsage_DE = value;
            }
        }

        public String KeyUsage_KA
        {
            set
            {
                keyUsage_KA = value;
            }
        }

        public String KeyUsage_KCS
        {
            set
            {
                keyUsage_KCS = value;
            }
        }

        public String KeyUsage_CS
        {
            set
            {
                keyUsage_CS = value;
            }
        }

        public String KeyUsage_EO
        {
            set
            {
                keyUsage_EO = value;
            }
        }

        public String KeyUsage_DO
        {
            set
            {
                keyUsage_DO = value;
            }
        }

        /// <summary>
        /// Required by GetSignRequest and GetEncRequest, which cut it with Substring: the sign
        /// request needs at least 5 characters and the encryption request at least 3. The
        /// String.Empty default makes Substring throw ArgumentOutOfRangeException, and null gives
        /// NullReferenceException.
        /// </summary>
        public String RegNum
        {
            set
            {
                regNum = value;
            }
        }

        /// <summary>
        /// Written as distribution_group, the last child of tbsData, in both GetSignRequest and
        /// GetEncRequest.
        /// </summary>
        public String DistrGroup
        {
            set
            {
                distrGroup = value;
            }
        }

        /// <summary>
        /// Цель документа
        /// </summary>
        private String docPurpose = String.Empty;

        /// <summary>
        /// All backing fields start as String.Empty, so a property that was never set produces an
        /// empty element or attribute rather than being left out.
        /// </summary>
        private String reason = String.Empty;

        private String countryCode = String.Empty;
        private String region = String.Empty;
        private String town = String.Empty;
        private String address = String.Empty;
        private String email = String.Empty;
        private String organization = String.Empty;
        private String department = String.Empty;
        private String surname = String.Empty;
        private String name = String.Empty;
        private String initials = String.Empty;
        private String id = String.Empty;
        private String phone = String.Empty;
        private String position = String.Empty;
        private String nick = String.Empty;
        private String dateStart = String.Empty;
        private String dateStop = String.Empty;
        private String algorithmID = String.Empty;
        private String paramP = String.Empty;
        private String paramQ = String.Empty;
        private String paramA = String.Empty;
        private String paramR = String.Empty;
        private String paramL = String.Empty;
        private String paramH = String.Empty;
        private String paramG = String.Empty;
        private String publicKey = String.Empty;
        private String keyUsage_DS = String.Empty;
        private String keyUsage_NR = String.Empty;
        private String keyUsage_KE = String.Empty;
        private String keyUsage_DE = String.Empty;
        private String keyUsage_KA = String.Empty;
        private String keyUsage_KCS = String.Empty;
        private String keyUsage_CS = String.Empty;
        private String keyUsage_EO = String.Empty;
        private String keyUsage_DO = String.Empty;
        private String regNum = String.Empty;
        /// <summary>
        /// Holds the value split into the three subject_alt_name entries; see GetSignRequest and
        /// GetEncRequest for the exact cuts.
        /// </summary>
        private String distrGroup = String.Empty;

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public Request()
        {
        }



        /// <summary>
        /// Builds the request with the fixed algorithm_id ending in .33 and the parameters p, q, a,
        /// r, l and h, in that order. The XML is first written into a StringBuilder and then
        /// encoded to UTF-8 bytes. It throws if RegNum is shorter than 5 characters, because the
        /// subject_alt_name entries take RegNum characters 0-2 and 3-4.
        /// </summary>
        public Byte[] GetSignRequest()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // An XmlWriter created over a StringBuilder ignores this setting and declares utf-16
            // in the XML declaration, which the reflection block below works around.
            settings.Encoding = Encoding.UTF8;
            StringBuilder sb = new StringBuilder();
            //Формирование запроса в виде строки
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                //В xml writer не изменяется кодировка, нужно исправить вручную
                PropertyInfo info = writer.GetType().GetProperty("InnerWriter", BindingFlags.NonPublic | BindingFlags.Instance);
                // Reads the non-public InnerWriter of the framework's wrapper writer. If that
                // member is not found, info is null and this call throws NullReferenceException,
                // so this depends on the runtime's internal writer types.
                XmlWriter innerWriter = (XmlWriter)info.GetValue(writer, null);
                FieldInfo encInfo = innerWriter.GetType().GetField("encoding", BindingFlags.NonPublic | BindingFlags.Instance);
                // Overwriting the inner writer's private encoding field makes the automatically
                // written XML declaration name UTF-8, which matches the bytes produced by
                // Encoding.UTF8 at the end.
                encInfo.SetValue(innerWriter, Encoding.UTF8);

                // No indentation is set, so the whole document is written on one line after the
                // XML declaration.
                writer.WriteStartElement("root");//Открытие root

                writer.WriteStartElement("tbsData");//Открытие tbsData

                //doc_purpose
                writer.WriteElementString("doc_purpose", this.docPurpose);
                //reason
                writer.WriteElementString("reason", this.reason);

                //Открытие name
                writer.WriteStartElement("name");
                //Открытие rdn
                writer.WriteStartElement("rdn");

                //name_form
                writer.WriteStartElement("name_form");
                // Each name_form carries an attribute type OID together with a Russian
                // friendly_name label, and the entry's value as element text. The receiver sees
                // these entries in exactly the order written here.
                writer.WriteAttributeString("name_form_id", "2.5.4.6");
                writer.WriteAttributeString("friendly_name", "Код страны");
                // WriteValue writes the string as escaped text content, so characters such as < or
                // & in user data cannot break the element structure.
                writer.WriteValue(this.countryCode);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.8");
                writer.WriteAttributeString("friendly_name", "Область");
                writer.WriteValue(this.region);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.7");
                writer.WriteAttributeString("friendly_name", "Город");
                writer.WriteValue(this.town);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.9");
                writer.WriteAttributeString("friendly_name", "Улица");
                writer.WriteValue(this.address);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                // The e-mail entry is the only name_form whose OID is outside the 2.5.4 arc used
                // by all the other entries.
                writer.WriteAttributeString("name_form_id", "1.2.840.113549.1.9.1");
                writer.WriteAttributeString("friendly_name", "E-mail");
                writer.WriteValue(this.email);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.10");
                writer.WriteAttributeString("friendly_name", "Название организации");
                writer.WriteValue(this.organization);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.11");
                writer.WriteAttributeString("friendly_name", "Название подразделения");
                writer.WriteValue(this.department);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.4");
                writer.WriteAttributeString("friendly_name", "Фамилия");
                writer.WriteValue(this.surname);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.42");
                writer.WriteAttributeString("friendly_name", "Имя");
                writer.WriteValue(this.name);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.43");
                writer.WriteAttributeString("friendly_name", "Инициалы");
                writer.WriteValue(this.initials);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.45");
                writer.WriteAttributeString("friendly_name", "Личный номер");
                writer.WriteValue(this.id);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.20");
                writer.WriteAttributeString("friendly_name", "Тел.");
                writer.WriteValue(this.phone);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.12");
                writer.WriteAttributeString("friendly_name", "Должность");
                writer.WriteValue(this.position);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.65");
                writer.WriteAttributeString("friendly_name", "Псевдоним");
                writer.WriteValue(this.nick);
                writer.WriteEndElement();

                //Закрытие rdn
                writer.WriteEndElement();
                //Закрытие name
                writer.WriteEndElement();


                //Открытие validity
                writer.WriteStartElement("validity");
                //not_before
                writer.WriteElementString("not_before", this.dateStart);
                //not_after
                writer.WriteElementString("not_after", this.dateStop);
                //Закрытие validity
                writer.WriteEndElement();

                //Открытие public_key_info
                writer.WriteStartElement("public_key_info");
                //Открытие algorithm
                writer.WriteStartElement("algorithm");
                //algorithm_id
                writer.WriteElementString("algorithm_id", "1.3.6.1.4.1.12656.1.33");

                //param
                writer.WriteStartElement("param");
                // Each parameter is a param element whose name attribute is a single letter, with
                // the stored value as text; the sign request writes p, q, a, r, l and h in this
                // order.
                writer.WriteAttributeString("name", "p");
                writer.WriteValue(this.paramP);
                writer.WriteEndElement();

                //param
                writer.WriteStartElement("param");
                writer.WriteAttributeString("name", "q");
                writer.WriteValue(this.paramQ);
                writer.WriteEndElement();

                //param
                writer.WriteStartElement("param");
                writer.WriteAttributeString("name", "a");
                writer.WriteValue(this.paramA);
                writer.WriteEndElement();

                //param
                writer.WriteStartElement("param");
                writer.WriteAttributeString("name", "r");
                writer.WriteValue(this.paramR);
                writer.WriteEndElement();

                //param
                writer.WriteStartElement("param");
                writer.WriteAttributeString("name", "l");
                writer.WriteValue(this.paramL);
                writer.WriteEndElement();

                //param
                writer.WriteStartElement("param");
                writer.WriteAttributeString("name", "h");
                writer.WriteValue(this.paramH);
                writer.WriteEndElement();

                //Закрытие algorithm
                writer.WriteEndElement();
                //public_key
                writer.WriteElementString("public_key", this.publicKey);
                //Закрытие public_key_info
                writer.WriteEndElement();

                //Открытие extensions
                writer.WriteStartElement("extensions");

                //Открытие key_usage
                writer.WriteStartElement("key_usage");
                // The nine attributes are always written in this fixed order, whatever their
                // values, and each carries the caller's text unchanged.
                writer.WriteAttributeString("digital_signature", this.keyUsage_DS);
                writer.WriteAttributeString("non_repudiation", this.keyUsage_NR);
                writer.WriteAttributeString("keyEncipherment", this.keyUsage_KE);
                writer.WriteAttributeString("dataEncipherment", this.keyUsage_DE);
                writer.WriteAttributeString("keyAgreement", this.keyUsage_KA);
                writer.WriteAttributeString("keyCertSign", this.keyUsage_KCS);
                writer.WriteAttributeString("cRLSign", this.keyUsage_CS);
                writer.WriteAttributeString("encipherOnly", this.keyUsage_EO);
                writer.WriteAttributeString("decipherOnly", this.keyUsage_DO);
                //Закрытие key_usage
                writer.WriteEndElement();

                //Открытие subject_alt_name
                writer.WriteStartElement("subject_alt_name");
                //alt_name_form
                writer.WriteStartElement("alt_name_form");
                writer.WriteAttributeString("alt_name_type", "otherName");
                writer.WriteAttributeString("other_name_id", "1.3.6.1.4.1.25491.6.1");
                // The first alt name is RegNum characters 0-2. For RegNum "12345" the three
                // entries become "123", "45" and "12345".
                writer.WriteValue(regNum.Substring(0, 3));
                writer.WriteEndElement();
                //alt_name_form
                writer.WriteStartElement("alt_name_form");
                writer.WriteAttributeString("alt_name_type", "otherName");
                writer.WriteAttributeString("other_name_id", "1.3.6.1.4.1.25491.6.2");
                // Characters 3-4; this cut is why GetSignRequest needs RegNum to have at least 5
                // characters.
                writer.WriteValue(regNum.Substring(3, 2));
                writer.WriteEndElement();
                //alt_name_form
                writer.WriteStartElement("alt_name_form");
                writer.WriteAttributeString("alt_name_type", "otherName");
                writer.WriteAttributeString("other_name_id", "1.3.6.1.4.1.25491.6.3");
                // The whole RegNum is written here, so any characters after the fifth appear only
                // in this entry; for "1234567" the entries are "123", "45" and "1234567".
                writer.WriteValue(regNum);
                writer.WriteEndElement();
                //Закрытие subject_alt_name
                writer.WriteEndElement();

                //Открытие ext_key_usage
                writer.WriteStartElement("ext_key_usage");
                // The same fixed usage_id is written by GetEncRequest, so the extended key usage
                // does not tell the two request kinds apart.
                writer.WriteElementString("usage_id", "1.3.6.1.4.1.25491.6.18");
                writer.WriteEndElement();

                //Закрытие extensions
                writer.WriteEndElement();

                //distribution_group
                writer.WriteElementString("distribution_group", this.distrGroup);

                //Закрытие tbsData
                writer.WriteEndElement();

                //Закрытие root
                writer.WriteEndElement();

                // WriteEndDocument closes any element still open, so it would also catch a missing
                // WriteEndElement above.
                writer.WriteEndDocument();
                // Closing flushes all buffered output into sb; sb must not be read before this
                // point.
                writer.Close();
            }

            // XmlWriter writes empty elements as, for example, <reason />, and this rewrites them
            // to <reason/>. Unset fields and empty serial numbers are the usual source of such
            // elements.
            sb.Replace(" />", "/>");
            // Encoding.UTF8.GetBytes emits no byte order mark, so the array starts directly with
            // the XML declaration.
            return Encoding.UTF8.GetBytes(sb.ToString());
        }


        /// <summary>
        /// Same layout as GetSignRequest, but with the fixed algorithm_id ending in .40 and the
        /// parameters r, l, p and g, in that order. The subject_alt_name entries use only RegNum's
        /// first 3 characters followed by a fixed "00", so RegNum needs at least 3 characters here.
        /// </summary>
        public Byte[] GetEncRequest()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            StringBuilder sb = new StringBuilder();
            //Формирование запроса в виде строки
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                //В xml writer не изменяется кодировка, нужно исправить вручную
                PropertyInfo info = writer.GetType().GetProperty("InnerWriter", BindingFlags.NonPublic | BindingFlags.Instance);
                // Same reflection workaround as in GetSignRequest, with the same dependence on the
                // runtime's non-public InnerWriter property.
                XmlWriter innerWriter = (XmlWriter)info.GetValue(writer, null);
                FieldInfo encInfo = innerWriter.GetType().GetField("encoding", BindingFlags.NonPublic | BindingFlags.Instance);
                // Forces the XML declaration to name UTF-8, matching the final byte encoding.
                encInfo.SetValue(innerWriter, Encoding.UTF8);

                writer.WriteStartElement("root");//Открытие root

                writer.WriteStartElement("tbsData");//Открытие tbsData

                //doc_purpose
                writer.WriteElementString("doc_purpose", this.docPurpose);
                //reason
                writer.WriteElementString("reason", this.reason);

                //Открытие name
                writer.WriteStartElement("name");
                //Открытие rdn
                writer.WriteStartElement("rdn");

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.6");
                writer.WriteAttributeString("friendly_name", "Код страны");
                writer.WriteValue(this.countryCode);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.8");
                writer.WriteAttributeString("friendly_name", "Область");
                writer.WriteValue(this.region);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.7");
                writer.WriteAttributeString("friendly_name", "Город");
                writer.WriteValue(this.town);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.9");
                writer.WriteAttributeString("friendly_name", "Улица");
                writer.WriteValue(this.address);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "1.2.840.113549.1.9.1");
                writer.WriteAttributeString("friendly_name", "E-mail");
                writer.WriteValue(this.email);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.10");
                writer.WriteAttributeString("friendly_name", "Название организации");
                writer.WriteValue(this.organization);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.11");
                writer.WriteAttributeString("friendly_name", "Название подразделения");
                writer.WriteValue(this.department);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.4");
                writer.WriteAttributeString("friendly_name", "Фамилия");
                writer.WriteValue(this.surname);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.42");
                writer.WriteAttributeString("friendly_name", "Имя");
                writer.WriteValue(this.name);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.43");
                writer.WriteAttributeString("friendly_name", "Инициалы");
                writer.WriteValue(this.initials);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.45");
                writer.WriteAttributeString("friendly_name", "Личный номер");
                writer.WriteValue(this.id);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.20");
                writer.WriteAttributeString("friendly_name", "Тел.");
                writer.WriteValue(this.phone);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.12");
                writer.WriteAttributeString("friendly_name", "Должность");
                writer.WriteValue(this.position);
                writer.WriteEndElement();

                //name_form
                writer.WriteStartElement("name_form");
                writer.WriteAttributeString("name_form_id", "2.5.4.65");
                writer.WriteAttributeString("friendly_name", "Псевдоним");
                writer.WriteValue(this.nick);
                writer.WriteEndElement();

                //Закрытие rdn
                writer.WriteEndElement();
                //Закрытие name
                writer.WriteEndElement();


                //Открытие validity
                writer.WriteStartElement("validity");
                //not_before
                writer.WriteElementString("not_before", this.dateStart);
                //not_after
                writer.WriteElementString("not_after", this.dateStop);
                //Закрытие validity
                writer.WriteEndElement();

                //Открытие public_key_info
                writer.WriteStartElement("public_key_info");
                //Открытие algorithm
                writer.WriteStartElement("algorithm");
                //algorithm_id
                writer.WriteElementString("algorithm_id", "1.3.6.1.4.1.12656.1.40");

                //param
                writer.WriteStartElement("param");
                // The encryption request writes r and l before p and adds g, unlike the sign
                // request's p, q, a, r, l, h sequence. Anything comparing the two documents
                // element by element must allow for the different order.
                writer.WriteAttributeString("name", "r");
                writer.WriteValue(this.paramR);
                writer.WriteEndElement();

                //param
                writer.WriteStartElement("param");
                writer.WriteAttributeString("name", "l");
                writer.WriteValue(this.paramL);
                writer.WriteEndElement();

                //param
                writer.WriteStartElement("param");
                writer.WriteAttributeString("name", "p");
                writer.WriteValue(this.paramP);
                writer.WriteEndElement();

                //param
                writer.WriteStartElement("param");
                writer.WriteAttributeString("name", "g");
                writer.WriteValue(this.paramG);
                writer.WriteEndElement();

                //Закрытие algorithm
                writer.WriteEndElement();
                //public_key
                writer.WriteElementString("public_key", this.publicKey);
                //Закрытие public_key_info
                writer.WriteEndElement();

                //Открытие extensions
                writer.WriteStartElement("extensions");

                //Открытие key_usage
                writer.WriteStartElement("key_usage");
                writer.WriteAttributeString("digital_signature", this.keyUsage_DS);
                writer.WriteAttributeString("non_repudiation", this.keyUsage_NR);
                writer.WriteAttributeString("keyEncipherment", this.keyUsage_KE);
                writer.WriteAttributeString("dataEncipherment", this.keyUsage_DE);
                writer.WriteAttributeString("keyAgreement", this.keyUsage_KA);
                writer.WriteAttributeString("keyCertSign", this.keyUsage_KCS);
                writer.WriteAttributeString("cRLSign", this.keyUsage_CS);
                writer.WriteAttributeString("encipherOnly", this.keyUsage_EO);
                writer.WriteAttributeString("decipherOnly", this.keyUsage_DO);
                //Закрытие key_usage
                writer.WriteEndElement();

                //Открытие subject_alt_name
                writer.WriteStartElement("subject_alt_name");
                //alt_name_form
                writer.WriteStartElement("alt_name_form");
                writer.WriteAttributeString("alt_name_type", "otherName");
                writer.WriteAttributeString("other_name_id", "1.3.6.1.4.1.25491.6.1");
                // For RegNum "12345" the three entries here become "123", "00" and "12300";
                // characters after the third are never used.
                writer.WriteValue(regNum.Substring(0, 3));
                writer.WriteEndElement();
                //alt_name_form
                writer.WriteStartElement("alt_name_form");
                writer.WriteAttributeString("alt_name_type", "otherName");
                writer.WriteAttributeString("other_name_id", "1.3.6.1.4.1.25491.6.2");
                // A fixed "00" replaces the two characters GetSignRequest takes from RegNum
                // positions 3-4.
                writer.WriteValue("00");
                writer.WriteEndElement();
                //alt_name_form
                writer.WriteStartElement("alt_name_form");
                writer.WriteAttributeString("alt_name_type", "otherName");
                writer.WriteAttributeString("other_name_id", "1.3.6.1.4.1.25491.6.3");
                // Rebuilt from the 3-character prefix plus "00" rather than taken from RegNum, so
                // it stays 5 characters even when RegNum is longer.
                writer.WriteValue(regNum.Substring(0, 3) + "00");
                writer.WriteEndElement();
                //Закрытие subject_alt_name
                writer.WriteEndElement();

                //Открытие ext_key_usage
                writer.WriteStartElement("ext_key_usage");
                writer.WriteElementString("usage_id", "1.3.6.1.4.1.25491.6.18");
                writer.WriteEndElement();

                //Закрытие extensions
                writer.WriteEndElement();

                //distribution_group
                writer.WriteElementString("distribution_group", this.distrGroup);

                //Закрытие tbsData
                writer.WriteEndElement();

                //Закрытие root
                writer.WriteEndElement();

                writer.WriteEndDocument();
                writer.Close();
            }

            // Same shortening of empty-element tags as in GetSignRequest, so both request kinds
            // format empty elements the same way.
            sb.Replace(" />", "/>");
            // Returned as UTF-8 bytes without a byte order mark, like the sign request.
            return Encoding.UTF8.GetBytes(sb.ToString());
        }


        /// <summary>
        /// Builds a revocation request from serial alone: doc_purpose is fixed to "1", and none of
        /// the values set through the properties are used. Because RegNum is not read, this method
        /// works on a freshly constructed Request. An empty serial yields &lt;serial_number/&gt;
        /// after the final tag shortening.
        /// </summary>
        public Byte[] GetRevokedRequest(String serial)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            StringBuilder sb = new StringBuilder();
            //Формирование запроса в виде строки
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                //В xml writer не изменяется кодировка, нужно исправить вручную
                PropertyInfo info = writer.GetType().GetProperty("InnerWriter", BindingFlags.NonPublic | BindingFlags.Instance);
                XmlWriter innerWriter = (XmlWriter)info.GetValue(writer, null);
                FieldInfo encInfo = innerWriter.GetType().GetField("encoding", BindingFlags.NonPublic | BindingFlags.Instance);
                // Same encoding override as in the other two methods, so all three requests
                // declare UTF-8.
                encInfo.SetValue(innerWriter, Encoding.UTF8);

                writer.WriteStartElement("root");//Открытие root

                writer.WriteStartElement("tbsData");//Открытие tbsData

                //doc_purpose
                writer.WriteElementString("doc_purpose", "1");
                //serial_number
                writer.WriteElementString("serial_number", serial);
                // Status and reason are constants, so every request built here states the same
                // revocation reason.
                writer.WriteElementString("cert_status", "revoked");
                // The not_after written next uses the "s" sortable pattern yyyy-MM-ddTHH:mm:ss,
                // which has no time-zone suffix even though the value comes from UTC.
                writer.WriteElementString("reason", "cessationOfOperation");

                //not_after
                writer.WriteElementString("not_after", DateTime.UtcNow.ToString("s"));

                //Закрытие tbsData
                writer.WriteEndElement();

                //Закрытие root
                writer.WriteEndElement();

                // Closes anything still open, then the close below flushes the text into sb.
                writer.WriteEndDocument();
                writer.Close();
            }

            // Turns the space-slash form of empty elements into the shorter form, matching the
            // other two request builders.
            sb.Replace(" />", "/>");
            // Encodes the finished string once, so the returned array is the complete document
            // with no trailing data.
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

    }
}
