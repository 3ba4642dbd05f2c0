using JcControl;

namespace iTransferSms
{
    /// <summary>
    /// Tells the user that the device was disconnected.
    /// </summary>
    public class FormDisconnected : JcDialog
    {
        public FormDisconnected()
            : base(JcLang.GetString("DeviceDisconnected"), false)
        {
            AddLabel(JcLang.GetString("DisconnectedText"));
        }
    }
}
