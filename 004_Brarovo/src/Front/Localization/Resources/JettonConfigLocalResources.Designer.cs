#pragma warning disable 1591

namespace Brarovo.Front.Localization.Resources {
    
    /// <summary>
    ///    Локализуемые ресурсы (класс конфигурации).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static class JettonConfigLocalResources {
        
        private static readonly global::Brarovo.Framework.Localization.Localizer Localizer = global::Brarovo.Framework.Localization.Localizer.Create("JettonConfigLocalResources.resx", "Brarovo.CashServer.PaymentSystem.Jetton.Resources.JettonConfigLocalResources", global::System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        ///    Подключение.
        /// </summary>
        public static string ConfigJettonGroupConnection {
            get {
                return Localizer.GetStringFromResources("ConfigJettonGroupConnection");
            }
        }

        /// <summary>
        ///    Идентификаторы совершаемых операций.
        /// </summary>
        public static string ConfigJettonGroupOperationIds {
            get {
                return Localizer.GetStringFromResources("ConfigJettonGroupOperationIds");
            }
        }

        /// <summary>
        ///    Идентификатор активации карт.
        /// </summary>
        public static string JettonActivationServiceId {
            get {
                return Localizer.GetStringFromResources("JettonActivationServiceId");
            }
        }

        /// <summary>
        ///    Идентификатор бонуса.
        /// </summary>
        public static string JettonBonusPaymentServiceId {
            get {
                return Localizer.GetStringFromResources("JettonBonusPaymentServiceId");
            }
        }

        /// <summary>
        ///    Идентификатор программы лояльности.
        /// </summary>
        public static string JettonBonusServiceId {
            get {
                return Localizer.GetStringFromResources("JettonBonusServiceId");
            }
        }

        /// <summary>
        ///    Идентификатор списания с карты.
        /// </summary>
        public static string JettonChargeoffServiceId {
            get {
                return Localizer.GetStringFromResources("JettonChargeoffServiceId");
            }
        }

        /// <summary>
        ///    Идентификатор проверки карты.
        /// </summary>
        public static string JettonCheckServiceId {
            get {
                return Localizer.GetStringFromResources("JettonCheckServiceId");
            }
        }

        /// <summary>
        ///    Идентификатор деактивации карт.
        /// </summary>
        public static string JettonDeactivationServiceId {
            get {
                return Localizer.GetStringFromResources("JettonDeactivationServiceId");
            }
        }

        /// <summary>
        ///    Идентификатор оплаты по карте.
        /// </summary>
        public static string JettonPaymentServiceId {
            get {
                return Localizer.GetStringFromResources("JettonPaymentServiceId");
            }
        }

        /// <summary>
        ///    Идентификатор пополнения карты.
        /// </summary>
        public static string JettonReplenishmentServiceId {
            get {
                return Localizer.GetStringFromResources("JettonReplenishmentServiceId");
            }
        }

        /// <summary>
        ///    Транзакция с карты.
        /// </summary>
        public static string JettonTransactionRequired {
            get {
                return Localizer.GetStringFromResources("JettonTransactionRequired");
            }
        }

        /// <summary>
        ///    Идентификатор прихода гостя.
        /// </summary>
        public static string JettonGuestCameServiceId {
            get {
                return Localizer.GetStringFromResources("JettonGuestCameServiceId");
            }
        }

        /// <summary>
        ///    Идентификатор ухода гостя.
        /// </summary>
        public static string JettonGuestLeftServiceId {
            get {
                return Localizer.GetStringFromResources("JettonGuestLeftServiceId");
            }
        }

        /// <summary>
        ///    Отображать имя владельца карты.
        /// </summary>
        public static string JettonShowCardOwnerName {
            get {
                return Localizer.GetStringFromResources("JettonShowCardOwnerName");
            }
        }

        /// <summary>
        ///    Маски карт, для которых произойдёт вычленение названия команды (ExternalId).
        /// </summary>
        public static string CardMasks {
            get {
                return Localizer.GetStringFromResources("CardMasks");
            }
        }

        /// <summary>
        ///    Прочее.
        /// </summary>
        public static string OtherGroup {
            get {
                return Localizer.GetStringFromResources("OtherGroup");
            }
        }

        /// <summary>
        ///    Выводить сумму операции в чеке.
        /// </summary>
        public static string ChequeAmount {
            get {
                return Localizer.GetStringFromResources("ChequeAmount");
            }
        }

        /// <summary>
        ///    Выводить ошибки печати.
        /// </summary>
        public static string PrintErrors {
            get {
                return Localizer.GetStringFromResources("PrintErrors");
            }
        }
    }
}

#pragma warning restore 1591
