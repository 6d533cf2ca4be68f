using System;
using ZenroTo.Wrapper.WinApi;

namespace ZenroTo.Wrapper.Native
{
    /// <summary>
    /// Регистрация системной стандартной и кастомизированной windows-сообщения.
    /// Например, WinRegMsg.ShowStateWorking.Value
    /// </summary>
    public sealed class WinRegMsg
    {
        /// <summary>
        /// Lazy defers registration to the first Value read. Its default mode runs the factory once
        /// even under concurrent reads. If that one run throws, the same exception is rethrown on
        /// every later read.
        /// </summary>
        public static readonly Lazy<uint> ShowStateWorking = new Lazy<uint>(() =>
            MessagesNative.Register("MsgShowStateWorking"));

        public static readonly Lazy<uint> ItsDialogRemoteStop = new Lazy<uint>(() =>
            MessagesNative.Register("MsgITS_DIALOG_RemoteStop"));

        public static readonly Lazy<uint> ItsDialogRemoteSuspend = new Lazy<uint>(() =>
            MessagesNative.Register("MsgITS_DIALOG_RemoteSuspend"));

        public static readonly Lazy<uint> ItsDialogSystrayicon = new Lazy<uint>(() =>
            MessagesNative.Register("MsgITS_DIALOG_SysTrayIcon"));

        /// <summary>
        /// The name is passed as is, case and spaces included. Any other code registering this
        /// message must use exactly the same text.
        /// </summary>
        public static readonly Lazy<uint> ItsExistApp = new Lazy<uint>(() =>
            MessagesNative.Register("MsgITS_EXIST_APP"));

        /// <summary>
        /// передача изображения судна из обработчика BookFileGate
        /// в обработчик VLCPlayer
        /// </summary>
        public static readonly Lazy<uint> CurDataSrcIndex = new Lazy<uint>(() =>
            MessagesNative.Register("MsgCURDATASRCINDEX"));

        public static readonly Lazy<uint> ShowItemDetails = new Lazy<uint>(() =>
            MessagesNative.Register("MsgSHOWITEMDETAILS"));

        public static readonly Lazy<uint> ForceWriteWorkingProtocol = new Lazy<uint>(() =>
            MessagesNative.Register("MsgForceWriteWorkingProtocol"));

        /// <summary>
        /// коррекция смещения в списке сообщений при добавлении новых
        /// </summary>
        public static readonly Lazy<uint> ShowNumberMessage = new Lazy<uint>(() =>
            MessagesNative.Register("MsgNumber"));

        /// <summary>
        /// переотображение статус-бара последнего пришедшего сообщения
        /// Message Value:
        /// Result - значение из LifeCycle
        /// </summary>
        public static readonly Lazy<uint> ShowTimeLastMesArrived = new Lazy<uint>(() =>
            MessagesNative.Register("SHOW TIME LAST MES ARRIVED"));
    }
}
