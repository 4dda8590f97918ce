namespace Resto.Front.Api.DeliveryExternalCourierService.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class DeliveryExternalCourierServiceLocalResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DeliveryExternalCourierServiceLocalResources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resto.Front.Api.DeliveryExternalCourierService.Resources.DeliveryExternalCourierSe" +
                            "rviceLocalResources", typeof(DeliveryExternalCourierServiceLocalResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Как можно быстрее.
        /// </summary>
        public static string AsapDeliveryOffer {
            get {
                return ResourceManager.GetString("AsapDeliveryOffer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отмена.
        /// </summary>
        public static string CancelButtonCaption {
            get {
                return ResourceManager.GetString("CancelButtonCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на руб.
        /// </summary>
        public static string CurrencyRubLabel {
            get {
                return ResourceManager.GetString("CurrencyRubLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на С задержкой.
        /// </summary>
        public static string DelayedDeliveryOffer {
            get {
                return ResourceManager.GetString("DelayedDeliveryOffer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Время доставки.
        /// </summary>
        public static string DeliveryIntervalLabel {
            get {
                return ResourceManager.GetString("DeliveryIntervalLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для корректной работы интеграции необходимо настроить службу курьерской доставки..
        /// </summary>
        public static string EcsFrontNotificationMessageOnReconnect {
            get {
                return ResourceManager.GetString("EcsFrontNotificationMessageOnReconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Служба курьерской доставки.
        /// </summary>
        public static string ExternalCourierServices {
            get {
                return ResourceManager.GetString("ExternalCourierServices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Блок обмена iikoTransport отключён. Включите его и перезагрузите плагин, чтобы данные на кассе были корректные..
        /// </summary>
        public static string IikoTransportExchangeDisabledMessage {
            get {
                return ResourceManager.GetString("IikoTransportExchangeDisabledMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на При попытке получить список ЭКС произошла ошибка. Перезагрузите плагин, чтобы данные на кассе были корректные..
        /// </summary>
        public static string IikoTransportGetEcsListErrorMessage {
            get {
                return ResourceManager.GetString("IikoTransportGetEcsListErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на У вас не настроена интеграция с внешними курьерскими службами..
        /// </summary>
        public static string IntegrationIsNotConfiguredCaption {
            get {
                return ResourceManager.GetString("IntegrationIsNotConfiguredCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на У вас не настроена интеграция с внешними курьерскими службами. Вы можете это сделать, следуя пошаговой инструкции: {0}.
        /// </summary>
        public static string IntegrationIsNotConfiguredMessage {
            get {
                return ResourceManager.GetString("IntegrationIsNotConfiguredMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 
        ///Используемая максимальная сумма доставки превышена.
        ///.
        /// </summary>
        public static string MaxDeliveryCostIsExceededWarning {
            get {
                return ResourceManager.GetString("MaxDeliveryCostIsExceededWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на мин..
        /// </summary>
        public static string MinuteShortLabel {
            get {
                return ResourceManager.GetString("MinuteShortLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на OK.
        /// </summary>
        public static string OkButtonCaption {
            get {
                return ResourceManager.GetString("OkButtonCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Время доставки (от начала приготовления).
        /// </summary>
        public static string PickupIntervalLabel {
            get {
                return ResourceManager.GetString("PickupIntervalLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ожидайте расчета предложений от внешнего сервиса..
        /// </summary>
        public static string RequestCalculateOfferMessage {
            get {
                return ResourceManager.GetString("RequestCalculateOfferMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 
        ///Тариф сейчас недоступен.
        ///.
        /// </summary>
        public static string TariffIsNotAvailableWarning {
            get {
                return ResourceManager.GetString("TariffIsNotAvailableWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 
        ///Тариф с задержкой доставки более {0} минут.
        ///.
        /// </summary>
        public static string TariffIsSlowWarning {
            get {
                return ResourceManager.GetString("TariffIsSlowWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбор варианта быстрой доставки.
        /// </summary>
        public static string WindowTitle {
            get {
                return ResourceManager.GetString("WindowTitle", resourceCulture);
            }
        }
    }
}
