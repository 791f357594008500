/*
 * Lists communication jobs; trailing Count equals 17, the number of members before it.
 */
namespace EConfigCommunication {
    public enum CommunicationWork {
        None, Cancel, Connect, Disconnect, EchoTest, SetControlMode, SetConfigMode, ProductReload, ConfigReload,
        ConfigApply, ConfigSave, ConfigLoad, EncClear, ControlApply, ControlStop, ControlReload, ControlReply, Count
    }
}
