#pragma warning disable 1591

namespace Brarovo.Front.Localization.Resources {
    
    /// <summary>
    ///    Localizable resource class
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public static class JettonLocalResources {
        
        private static readonly global::Brarovo.Framework.Localization.Localizer Localizer = global::Brarovo.Framework.Localization.Localizer.Create("JettonLocalResources.resx", "Brarovo.CashServer.PaymentSystem.Jetton.Resources.JettonLocalResources", global::System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        ///    Активация
        /// </summary>
        public static string ActionActivation {
            get {
                return Localizer.GetStringFromResources("ActionActivation");
            }
        }

        /// <summary>
        ///    Начисление баллов
        /// </summary>
        public static string ActionBonus {
            get {
                return Localizer.GetStringFromResources("ActionBonus");
            }
        }

        /// <summary>
        ///    Проверка
        /// </summary>
        public static string ActionCheck {
            get {
                return Localizer.GetStringFromResources("ActionCheck");
            }
        }

        /// <summary>
        ///    Деактивация
        /// </summary>
        public static string ActionDeactivation {
            get {
                return Localizer.GetStringFromResources("ActionDeactivation");
            }
        }

        /// <summary>
        ///    Оплата
        /// </summary>
        public static string ActionPayment {
            get {
                return Localizer.GetStringFromResources("ActionPayment");
            }
        }

        /// <summary>
        ///    Пополнение
        /// </summary>
        public static string ActionReplenishment {
            get {
                return Localizer.GetStringFromResources("ActionReplenishment");
            }
        }

        /// <summary>
        ///    Отмена последней операции
        /// </summary>
        public static string ActionVoidTransaction {
            get {
                return Localizer.GetStringFromResources("ActionVoidTransaction");
            }
        }

        /// <summary>
        ///    Остаток средств на карте
        /// </summary>
        public static string CardBalance {
            get {
                return Localizer.GetStringFromResources("CardBalance");
            }
        }

        /// <summary>
        ///    Отмена запроса № {0} от {1} на сумму {2}
        /// </summary>
        public static string BraratroCardFooterCancelRequestNumFormat {
            get {
                return Localizer.GetStringFromResources("BraratroCardFooterCancelRequestNumFormat");
            }
        }

        /// <summary>
        ///    Отмена операции № {0} от {1} на сумму {2}
        /// </summary>
        public static string BraratroCardFooterCancelOperationNumFormat {
            get {
                return Localizer.GetStringFromResources("BraratroCardFooterCancelOperationNumFormat");
            }
        }

        /// <summary>
        ///    По запросу № {0} от {1} на сумму {2}
        /// </summary>
        public static string BraratroCardFooterRequestNumFormat {
            get {
                return Localizer.GetStringFromResources("BraratroCardFooterRequestNumFormat");
            }
        }

        /// <summary>
        ///    По операции № {0} от {1} на сумму {2}
        /// </summary>
        public static string BraratroCardFooterOperationNumFormat {
            get {
                return Localizer.GetStringFromResources("BraratroCardFooterOperationNumFormat");
            }
        }

        /// <summary>
        ///    Активация
        /// </summary>
        public static string ConfigButtonActivation {
            get {
                return Localizer.GetStringFromResources("ConfigButtonActivation");
            }
        }

        /// <summary>
        ///    Списание
        /// </summary>
        public static string ConfigButtonChargeoff {
            get {
                return Localizer.GetStringFromResources("ConfigButtonChargeoff");
            }
        }

        /// <summary>
        ///    Проверка
        /// </summary>
        public static string ConfigButtonCheck {
            get {
                return Localizer.GetStringFromResources("ConfigButtonCheck");
            }
        }

        /// <summary>
        ///    Деактивация
        /// </summary>
        public static string ConfigButtonDeactivation {
            get {
                return Localizer.GetStringFromResources("ConfigButtonDeactivation");
            }
        }

        /// <summary>
        ///    Пополнение
        /// </summary>
        public static string ConfigButtonReplenishment {
            get {
                return Localizer.GetStringFromResources("ConfigButtonReplenishment");
            }
        }

        /// <summary>
        ///    Отмена
        /// </summary>
        public static string ConfigButtonVoidTransaction {
            get {
                return Localizer.GetStringFromResources("ConfigButtonVoidTransaction");
            }
        }

        /// <summary>
        ///    Операции с картами
        /// </summary>
        public static string ConfigLabelCashOperations {
            get {
                return Localizer.GetStringFromResources("ConfigLabelCashOperations");
            }
        }

        /// <summary>
        ///    Системные операции
        /// </summary>
        public static string ConfigLabelSystemOperations {
            get {
                return Localizer.GetStringFromResources("ConfigLabelSystemOperations");
            }
        }

        /// <summary>
        ///    Выберите одну из следующих операций
        /// </summary>
        public static string DialogTitleActivation {
            get {
                return Localizer.GetStringFromResources("DialogTitleActivation");
            }
        }

        /// <summary>
        ///    Выберите одну из следующих операций
        /// </summary>
        public static string DialogTitleChargeoff {
            get {
                return Localizer.GetStringFromResources("DialogTitleChargeoff");
            }
        }

        /// <summary>
        ///    Выберите одну из следующих операций
        /// </summary>
        public static string DialogTitleCheck {
            get {
                return Localizer.GetStringFromResources("DialogTitleCheck");
            }
        }

        /// <summary>
        ///    Выберите одну из следующих операций
        /// </summary>
        public static string DialogTitleDeactivation {
            get {
                return Localizer.GetStringFromResources("DialogTitleDeactivation");
            }
        }

        /// <summary>
        ///    Выберите одну из следующих операций
        /// </summary>
        public static string DialogTitlePayment {
            get {
                return Localizer.GetStringFromResources("DialogTitlePayment");
            }
        }

        /// <summary>
        ///    Выберите одну из следующих операций
        /// </summary>
        public static string DialogTitleReplenishment {
            get {
                return Localizer.GetStringFromResources("DialogTitleReplenishment");
            }
        }

        /// <summary>
        ///    Выберите одну из следующих операций
        /// </summary>
        public static string DialogTitleVoidTransaction {
            get {
                return Localizer.GetStringFromResources("DialogTitleVoidTransaction");
            }
        }

        /// <summary>
        ///    Нельзя регистрировать карты на собственного организатора.
        /// </summary>
        public static string ErrorCannotActivateSelf {
            get {
                return Localizer.GetStringFromResources("ErrorCannotActivateSelf");
            }
        }

        /// <summary>
        ///    Нельзя пополнять карты организатора с самого себя.
        /// </summary>
        public static string ErrorCannotReplenishSelf {
            get {
                return Localizer.GetStringFromResources("ErrorCannotReplenishSelf");
            }
        }

        /// <summary>
        ///    Карта не активирована.
        /// </summary>
        public static string ErrorCardIsNotActivated {
            get {
                return Localizer.GetStringFromResources("ErrorCardIsNotActivated");
            }
        }

        /// <summary>
        ///    Ошибка конфигурации
        /// </summary>
        public static string ErrorConfig {
            get {
                return Localizer.GetStringFromResources("ErrorConfig");
            }
        }

        /// <summary>
        ///    Ошибка конфигурации: не указано кулинарное место для активации новых карт.
        /// </summary>
        public static string ErrorConfigNoActivationCookingPlace {
            get {
                return Localizer.GetStringFromResources("ErrorConfigNoActivationCookingPlace");
            }
        }

        /// <summary>
        ///    Ошибка конфигурации: не указаны блюда для активации новых карт.
        /// </summary>
        public static string ErrorConfigNoActivationProducts {
            get {
                return Localizer.GetStringFromResources("ErrorConfigNoActivationProducts");
            }
        }

        /// <summary>
        ///    Ошибка конфигурации: не указано подразделение X-отчет.
        /// </summary>
        public static string ErrorConfigNoCafeSession {
            get {
                return Localizer.GetStringFromResources("ErrorConfigNoCafeSession");
            }
        }

        /// <summary>
        ///    Ошибка конфигурации: не указан код организатора.
        /// </summary>
        public static string ErrorConfigNoOrganizationId {
            get {
                return Localizer.GetStringFromResources("ErrorConfigNoOrganizationId");
            }
        }

        /// <summary>
        ///    Ошибка конфигурации: не указан тип оплаты для карт.
        /// </summary>
        public static string ErrorConfigNoPaymentSystem {
            get {
                return Localizer.GetStringFromResources("ErrorConfigNoPaymentSystem");
            }
        }

        /// <summary>
        ///    Ошибка конфигурации: не указан тип оплаты для пополнения карт.
        /// </summary>
        public static string ErrorConfigNoPaymentType {
            get {
                return Localizer.GetStringFromResources("ErrorConfigNoPaymentType");
            }
        }

        /// <summary>
        ///    Ошибка конфигурации: не указано кулинарное место для пополнения карт.
        /// </summary>
        public static string ErrorConfigNoReplenishCookingPlace {
            get {
                return Localizer.GetStringFromResources("ErrorConfigNoReplenishCookingPlace");
            }
        }

        /// <summary>
        ///    Ошибка конфигурации: не указано блюдо для пополнения карт.
        /// </summary>
        public static string ErrorConfigNoReplenishProduct {
            get {
                return Localizer.GetStringFromResources("ErrorConfigNoReplenishProduct");
            }
        }

        /// <summary>
        ///    Проблема конфигурации
        /// </summary>
        public static string ErrorConfigTitle {
            get {
                return Localizer.GetStringFromResources("ErrorConfigTitle");
            }
        }

        /// <summary>
        ///    Ошибка конфигурации: у блюда для пополнения нулевая цена.
        /// </summary>
        public static string ErrorConfigZeroReplenishPrice {
            get {
                return Localizer.GetStringFromResources("ErrorConfigZeroReplenishPrice");
            }
        }

        /// <summary>
        ///    Карта не была проведена.
        /// </summary>
        public static string ErrorDialogCardNotSlided {
            get {
                return Localizer.GetStringFromResources("ErrorDialogCardNotSlided");
            }
        }

        /// <summary>
        ///    В качестве имени операции ожидается непустой GUID.
        /// </summary>
        public static string ErrorDialogOperationNameNotGuid {
            get {
                return Localizer.GetStringFromResources("ErrorDialogOperationNameNotGuid");
            }
        }

        /// <summary>
        ///    Не указано имя операции.
        /// </summary>
        public static string ErrorDialogOperationNameNull {
            get {
                return Localizer.GetStringFromResources("ErrorDialogOperationNameNull");
            }
        }

        /// <summary>
        ///    Сумма должна быть кратна {0}.
        /// </summary>
        public static string ErrorDialogSumNotMultipleFormat {
            get {
                return Localizer.GetStringFromResources("ErrorDialogSumNotMultipleFormat");
            }
        }

        /// <summary>
        ///    Сумма не может быть больше {0}.
        /// </summary>
        public static string ErrorDialogSumTooBigFormat {
            get {
                return Localizer.GetStringFromResources("ErrorDialogSumTooBigFormat");
            }
        }

        /// <summary>
        ///    Сумма не может быть меньше {0}.
        /// </summary>
        public static string ErrorDialogSumTooSmallFormat {
            get {
                return Localizer.GetStringFromResources("ErrorDialogSumTooSmallFormat");
            }
        }

        /// <summary>
        ///    Информация о удачной деактивации карты.
        /// </summary>
        public static string InfoCardDeactivated {
            get {
                return Localizer.GetStringFromResources("InfoCardDeactivated");
            }
        }

        /// <summary>
        ///    Информация о проверенном счёте.
        /// </summary>
        public static string InfoCheckProcessed {
            get {
                return Localizer.GetStringFromResources("InfoCheckProcessed");
            }
        }

        /// <summary>
        ///    Информация о том, что операция отменена.
        /// </summary>
        public static string InfoOperationCancelled {
            get {
                return Localizer.GetStringFromResources("InfoOperationCancelled");
            }
        }

        /// <summary>
        ///    Операция отменена.
        /// </summary>
        public static string OperationCancelled {
            get {
                return Localizer.GetStringFromResources("OperationCancelled");
            }
        }

        /// <summary>
        ///    Операция отменена
        /// </summary>
        public static string ProcessCancel {
            get {
                return Localizer.GetStringFromResources("ProcessCancel");
            }
        }

        /// <summary>
        ///    Идёт проверка информации по карте
        /// </summary>
        public static string ProcessCheck {
            get {
                return Localizer.GetStringFromResources("ProcessCheck");
            }
        }

        /// <summary>
        ///    Идёт деактивация карты
        /// </summary>
        public static string ProcessDeactivation {
            get {
                return Localizer.GetStringFromResources("ProcessDeactivation");
            }
        }

        /// <summary>
        ///    Идёт обработка списания средств
        /// </summary>
        public static string ProcessPayment {
            get {
                return Localizer.GetStringFromResources("ProcessPayment");
            }
        }

        /// <summary>
        ///    Идёт обработка отмены операции
        /// </summary>
        public static string ProcessVoidTransaction {
            get {
                return Localizer.GetStringFromResources("ProcessVoidTransaction");
            }
        }

        /// <summary>
        ///    Авторизуем карту(ы)
        /// </summary>
        public static string AuthorizedParserProgressText {
            get {
                return Localizer.GetStringFromResources("AuthorizedParserProgressText");
            }
        }

        /// <summary>
        ///    Упс! Произошла неизвестная ошибка. Подробный отчет об ошибке сохранен на ваш рабочий стол.
        /// </summary>
        public static string ServiceFailedErrorTemplate {
            get {
                return Localizer.GetStringFromResources("ServiceFailedErrorTemplate");
            }
        }

        /// <summary>
        ///    Произошла неизвестная ошибка сервера
        /// </summary>
        public static string UnknownServiceFailedError {
            get {
                return Localizer.GetStringFromResources("UnknownServiceFailedError");
            }
        }

        /// <summary>
        ///    Сервер не отвечает
        /// </summary>
        public static string ServiceTimeoutError {
            get {
                return Localizer.GetStringFromResources("ServiceTimeoutError");
            }
        }

        /// <summary>
        ///    Ошибка {0} при обращении к серверу Активации
        /// </summary>
        public static string ConnectionFailedErrorTemplate {
            get {
                return Localizer.GetStringFromResources("ConnectionFailedErrorTemplate");
            }
        }

        /// <summary>
        ///    Неизвестная ошибка
        /// </summary>
        public static string UnknownExceptionError {
            get {
                return Localizer.GetStringFromResources("UnknownExceptionError");
            }
        }

        /// <summary>
        ///    Не удалось найти операцию в очереди выполнения операций.
        /// </summary>
        public static string UnableToFindOperationMessage {
            get {
                return Localizer.GetStringFromResources("UnableToFindOperationMessage");
            }
        }

        /// <summary>
        ///    OK
        /// </summary>
        public static string BalanceErrorTextOk {
            get {
                return Localizer.GetStringFromResources("BalanceErrorTextOk");
            }
        }

        /// <summary>
        ///    Рассчитывать карту можно только как безналичную оплату
        /// </summary>
        public static string PaymentItemError {
            get {
                return Localizer.GetStringFromResources("PaymentItemError");
            }
        }

        /// <summary>
        ///    Ошибка активации карты
        /// </summary>
        public static string CardActivationError {
            get {
                return Localizer.GetStringFromResources("CardActivationError");
            }
        }

        /// <summary>
        ///    Невозможно провести карту. Исчерпан лимит ее пользования.
        /// </summary>
        public static string NoUsesLeftError {
            get {
                return Localizer.GetStringFromResources("NoUsesLeftError");
            }
        }

        /// <summary>
        ///    Операции проставления посещения
        /// </summary>
        public static string ConfigLabelGuestVisitOperations {
            get {
                return Localizer.GetStringFromResources("ConfigLabelGuestVisitOperations");
            }
        }

        /// <summary>
        ///    Пришел гость
        /// </summary>
        public static string ConfigButtonGuestComingAction {
            get {
                return Localizer.GetStringFromResources("ConfigButtonGuestComingAction");
            }
        }

        /// <summary>
        ///    Ушел гость
        /// </summary>
        public static string ConfigButtonGuestLeavingAction {
            get {
                return Localizer.GetStringFromResources("ConfigButtonGuestLeavingAction");
            }
        }

        /// <summary>
        ///    Идет обработка прихода гостя
        /// </summary>
        public static string ProcessGuestComing {
            get {
                return Localizer.GetStringFromResources("ProcessGuestComing");
            }
        }

        /// <summary>
        ///    Идет обработка ухода гостя
        /// </summary>
        public static string ProcessGuestLeaving {
            get {
                return Localizer.GetStringFromResources("ProcessGuestLeaving");
            }
        }

        /// <summary>
        ///    Проставлен уход гостя по карте {0} {1}{2}.
        /// </summary>
        public static string GuestLeftSuccessfull {
            get {
                return Localizer.GetStringFromResources("GuestLeftSuccessfull");
            }
        }

        /// <summary>
        ///    Проставлен приход гостя по карте {0} {1}{2}.
        /// </summary>
        public static string GuestCameSuccessfull {
            get {
                return Localizer.GetStringFromResources("GuestCameSuccessfull");
            }
        }

        /// <summary>
        ///    Проставлен приход гостя по карте {0} {1}{2}. Количество доступных посещений {3}.
        /// </summary>
        public static string GuestCameSuccessfullWithVisitsCount {
            get {
                return Localizer.GetStringFromResources("GuestCameSuccessfullWithVisitsCount");
            }
        }

        /// <summary>
        ///    Проставлен уход гостя по карте {0} {1}{2}. Количество доступных посещений {3}.
        /// </summary>
        public static string GuestLeftSuccessfullWithVisitsCount {
            get {
                return Localizer.GetStringFromResources("GuestLeftSuccessfullWithVisitsCount");
            }
        }

        /// <summary>
        ///    Проставлен приход гостя по карте {0} {1}{2}. Окончание действия абонемента {4}.
        /// </summary>
        public static string GuestCameSuccessfullWithEndDate {
            get {
                return Localizer.GetStringFromResources("GuestCameSuccessfullWithEndDate");
            }
        }

        /// <summary>
        ///    Проставлен уход гостя по карте {0} {1}{2}. Окончание действия абонемента {4}.
        /// </summary>
        public static string GuestLeftSuccessfullWithEndDate {
            get {
                return Localizer.GetStringFromResources("GuestLeftSuccessfullWithEndDate");
            }
        }

        /// <summary>
        ///    Проставить приход гостя
        /// </summary>
        public static string DialogTitleComing {
            get {
                return Localizer.GetStringFromResources("DialogTitleComing");
            }
        }

        /// <summary>
        ///    Проставить уход гостя
        /// </summary>
        public static string DialogTitleLeaving {
            get {
                return Localizer.GetStringFromResources("DialogTitleLeaving");
            }
        }

        /// <summary>
        ///    Некорректная карта.
        /// </summary>
        public static string IncorrectCardSlided {
            get {
                return Localizer.GetStringFromResources("IncorrectCardSlided");
            }
        }

        /// <summary>
        ///    Обновление настроек категории в Talrodex Jetton
        /// </summary>
        public static string UpdateCategoryConfig {
            get {
                return Localizer.GetStringFromResources("UpdateCategoryConfig");
            }
        }

        /// <summary>
        ///    Настройки Talrodex Jetton обновлены
        /// </summary>
        public static string CategoryConfigUpdated {
            get {
                return Localizer.GetStringFromResources("CategoryConfigUpdated");
            }
        }

        /// <summary>
        ///    Операции
        /// </summary>
        public static string ConfigOperations {
            get {
                return Localizer.GetStringFromResources("ConfigOperations");
            }
        }

        /// <summary>
        ///    При одновременном наличии категорий и платежей Talrodex Jetton невозможно использовать оплату частями.
        /// </summary>
        public static string CategoriesAndCombinablePaymentErrorFormat {
            get {
                return Localizer.GetStringFromResources("CategoriesAndCombinablePaymentErrorFormat");
            }
        }
    }
}


#pragma warning restore 1591
