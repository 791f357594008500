/*
 * Groups string constants naming configuration sections and keys; being const, their values are
 * copied into each caller when it compiles.
 */
namespace EConfigConfiguration {
    public struct KeyName {
        public const string Form = "FormSection";
        public const string Hard = "HardwareSection";
        public const string Main = "Main";
        public const string Info = "Infomation";
        public const string Product = "Product";
        public const string Config = "Config";
        public const string Control = "Control";
    }
}
