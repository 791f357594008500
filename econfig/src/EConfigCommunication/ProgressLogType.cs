/*
 * Holds display labels for progress log entry kinds as compile-time string constants.
 */
namespace EConfigCommunication {
    public struct ProgressLogType {
        public const string Infomation = "情　報";
        public const string Warning = "警　告";
        public const string Error = "エラー";
        public const string Result = "結　果";
    }
}
