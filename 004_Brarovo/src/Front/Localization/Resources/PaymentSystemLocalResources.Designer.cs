#pragma warning disable 1591

namespace Brarovo.Front.Localization.Resources {
    
    /// <summary>
    ///    Локализуемые ресурсы.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static class PaymentSystemLocalResources {
        
        private static readonly global::Brarovo.Framework.Localization.Localizer Localizer = global::Brarovo.Framework.Localization.Localizer.Create("PaymentSystemLocalResources.resx", "Brarovo.CashServer.PaymentSystem.Jetton.Resources.PaymentSystemLocalResources", global::System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        ///    Проведите карту...
        /// </summary>
        public static string HintSlideCard {
            get {
                return Localizer.GetStringFromResources("HintSlideCard");
            }
        }

        /// <summary>
        ///    Карта:
        /// </summary>
        public static string LabelCard {
            get {
                return Localizer.GetStringFromResources("LabelCard");
            }
        }

        /// <summary>
        ///    Карта
        /// </summary>
        public static string LabelCard2 {
            get {
                return Localizer.GetStringFromResources("LabelCard2");
            }
        }

        /// <summary>
        ///    Операция:
        /// </summary>
        public static string LabelOperationName {
            get {
                return Localizer.GetStringFromResources("LabelOperationName");
            }
        }

        /// <summary>
        ///    Сумма:
        /// </summary>
        public static string LabelSum {
            get {
                return Localizer.GetStringFromResources("LabelSum");
            }
        }

        /// <summary>
        ///    Визуальный код:
        /// </summary>
        public static string LabelVisualCode {
            get {
                return Localizer.GetStringFromResources("LabelVisualCode");
            }
        }

        /// <summary>
        ///    Выберите категорию карт для проведения операции.
        /// </summary>
        public static string ChooseActivationProduct {
            get {
                return Localizer.GetStringFromResources("ChooseActivationProduct");
            }
        }
    }
}


#pragma warning restore 1591
