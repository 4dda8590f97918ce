/*
 * Runs as a Front plugin that supplies an external courier service (ECS) provider to the host and
 * asks a cloud API which offers an ECS has for a delivery. The constructor registers singletons in
 * the container, starts a dedicated WPF dispatcher thread and registers the provider, then starts
 * a timer that calls LoadServices. LoadServices refreshes the `services` and `baseEcsSystems`
 * arrays that the provider lambda and GetOfferCallback read. GetOfferCallback runs on the
 * dispatcher thread, fills the shared main view model and returns the offer left in it. Dispose
 * stops the UI thread and the timer.
 */
using Resto.Front.Api.DeliveryExternalCourierService.Model;

using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Reactive;
using Resto.Front.Api.DeliveryExternalCourierService.Converters;
using Resto.Front.Api.DeliveryExternalCourierService.Core.SimpleIoC;
using Resto.Front.Api.DeliveryExternalCourierService.Helpers;
using Resto.Front.Api.DeliveryExternalCourierService.Interfaces;
using Resto.Front.Api.DeliveryExternalCourierService.Resources;
using Resto.Front.Api.DeliveryExternalCourierService.ViewModel;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.UI;
using System.Windows;
using System.Reactive.Disposables;
using System.Threading;
using Newtonsoft.Json;
using Resto.Front.Api.CloudApi.Client;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.DeliveryExternalCourierService.Interfaces.ViewModel;
using Application = System.Windows.Application;
using Formatting = Newtonsoft.Json.Formatting;

namespace Resto.Front.Api.DeliveryExternalCourierService
{
    [PluginLicenseModuleId(21037801)]
    public sealed class DeliveryExternalCourierServicePlugin : IFrontPlugin
    {
        /// <summary>
        /// With FirstUpdateDelay, the first load runs 60 seconds after construction and then every
        /// 10 minutes. Until the first load succeeds, `services` is empty and every offer request
        /// gets the "not configured" popup.
        /// </summary>
        private static readonly TimeSpan IntervalBetweenUpdates = TimeSpan.FromMinutes(10);
        private static readonly TimeSpan FirstUpdateDelay = TimeSpan.FromSeconds(60);

        private readonly CloudApiClient cloudApiClient;
        /// <summary>
        /// Set when a load fails, so that the next successful load posts a single "connection
        /// restored" notification and clears it again.
        /// </summary>
        private bool shouldShowReconnectMessage;

        /// <summary>
        /// These lazy fields resolve from the container on first use, which is after the
        /// constructor has registered the types.
        /// </summary>
        private readonly Lazy<IWindowsShower> windowsShower = new Lazy<IWindowsShower>(() => ContainerService.Instance.Resolve<IWindowsShower>());
        private readonly Lazy<ViewModelBase<IMainWindowViewModel>> mainViewModel = new Lazy<ViewModelBase<IMainWindowViewModel>>(() => ContainerService.Instance.Resolve<ViewModelBase<IMainWindowViewModel>>());
        private readonly Lazy<ILogDeliveryExternalCourierServicePlugin> log = new Lazy<ILogDeliveryExternalCourierServicePlugin>(() => ContainerService.Instance.Resolve<ILogDeliveryExternalCourierServicePlugin>());

        private readonly CompositeDisposable subscriptions = new CompositeDisposable();
        /// <summary>
        /// Replaced as a whole by each successful load. GetOfferCallback looks up the ECS mode here
        /// by id.
        /// </summary>
        private iikoTransport.EmployeesService.Contracts.FrontPlugin.BaseEcsSystem[] baseEcsSystems = [];

        /// <summary>
        /// Item1 is the ECS id, Item2 the display name, Item3 the active flag checked in
        /// GetOfferCallback, Item4 the logo bytes. The host reads this array through the lambda
        /// passed at registration.
        /// </summary>
        private (Guid, string, bool, byte[], string)[] services = [];
        /// <summary>
        /// Starts true so the first failure logs and warns. Once it is false, further failures
        /// return silently until a load succeeds.
        /// </summary>
        private bool lastEcsRequestSuccess = true;

        public DeliveryExternalCourierServicePlugin()
        {
            PluginContext.Log.Info("Initializing DeliveryExternalCourierServicePlugin");
            this.cloudApiClient = new CloudApiClient();

            // All are singletons, so the main window view model is one instance shared by every
            // offer request.
            ContainerService.Instance.Register<ViewModelBase<IMainWindowViewModel>>(() => new MainWindowViewModel()).AsSingleton();
            ContainerService.Instance.Register<IViewModelInterfaceResolver>(() => new ViewModel.ViewModelInterfaceResolver()).AsSingleton();
            ContainerService.Instance.Register<IWindowsShower>(() => new WindowsShower()).AsSingleton();
            ContainerService.Instance.Register<ILogDeliveryExternalCourierServicePlugin>(() => new LogWrapper(PluginContext.Log)).AsSingleton();
            ContainerService.Instance.Register<IWindowResourceHelper>(() => new WindowResourceHelper()).AsSingleton();

            // Blocks until the WPF application on the new thread has started, so that
            // Application.Current is usable by the time an offer callback can arrive.
            InitializeUiDispatcher(CultureInfo.CurrentCulture);

            // The lambda reads the field on each call, so the host sees whatever array the latest
            // load assigned.
            PluginContext.Operations.RegisterExternalCourierServicesProvider(
                "DeliveryECSDefaultProvider",
                () => this.services,
                this.GetOfferCallback);

            // The subscription is kept in `subscriptions`, so Dispose stops further loads.
            this.subscriptions.Add(Observable.Timer(DeliveryExternalCourierServicePlugin.FirstUpdateDelay, DeliveryExternalCourierServicePlugin.IntervalBetweenUpdates)
                .Subscribe(_ => this.LoadServices()));
        }

        /// <summary>
        /// Creates the WPF Application on its own STA thread, as WPF requires, and waits on a
        /// signal until its Startup event has fired.
        /// </summary>
        private static void InitializeUiDispatcher(CultureInfo uiCulture)
        {
            using var uiThreadStartedSignal = new ManualResetEvent(false);

            var uiThread = new Thread(() =>
            {
                // OnExplicitShutdown keeps the dispatcher running after plugin windows close. Only
                // ShutdownUiDispatcher ends it.
                var app = new Application
                {
                    ShutdownMode = ShutdownMode.OnExplicitShutdown
                };

                StartupEventHandler startupHandler = null;

                startupHandler = (s, e) =>
                {
                    uiThreadStartedSignal.Set();
                    // The handler removes itself after signalling, so it runs only once.
                    app.Startup -= startupHandler;
                };

                app.Startup += startupHandler;
                app.Run();
            })
            {
                CurrentUICulture = uiCulture
            };

            uiThread.SetApartmentState(ApartmentState.STA);

            uiThread.Start();
            // The `using` disposes the event only after this wait returns, and the Startup handler
            // has already set it by then.
            uiThreadStartedSignal.WaitOne();
        }

        private static void ShutdownUiDispatcher()
        {
            // null when the app Shutdown method is called from its own thread.
            if (Application.Current == null)
            {
                return;
            }

            // Stops the dispatcher loop so that app.Run returns. Join then waits until the UI
            // thread has exited.
            Application.Current.Dispatcher.InvokeShutdown();
            Application.Current.Dispatcher.Thread.Join();
        }

        /// <summary>
        /// Runs synchronously on the UI dispatcher and returns SelectedDeliveryOffer as it stands
        /// once that call returns. Outcomes: a missing, unknown or inactive ECS gives Cancel after
        /// a popup. NotificationOnly mode gives Ok with no offer and no cloud call. A failed cloud
        /// call keeps Default. Otherwise the view model gets the ASAP and delayed offers and the
        /// window is shown.
        /// </summary>
        private DeliveryOfferChooserDialogResult GetOfferCallback((DeliveryPoint DeliveryPoint, Guid Id, IViewManager ViewManager) arg)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                // The view model is shared, so each request starts from Default: a failed request
                // must not hand back the result of an earlier order.
                ((MainWindowViewModel)this.mainViewModel.Value).SelectedDeliveryOffer = new DeliveryOfferChooserDialogResult(ChooserDialogResult.DefaultDialogResult);

                // `default` for the tuple means no entry with this id, which includes the case
                // where no load has succeeded yet.
                var serviceTuple = this.services.FirstOrDefault(service => service.Item1 == arg.Id);
                var baseEcsSystem = this.baseEcsSystems.FirstOrDefault(baseEcsSystem => baseEcsSystem.Id == arg.Id);

                if (baseEcsSystem == null || serviceTuple == default || !serviceTuple.Item3)
                {
                    arg.ViewManager.ShowOkPopup(
                        DeliveryExternalCourierServiceLocalResources.IntegrationIsNotConfiguredCaption,
                        DeliveryExternalCourierServiceLocalResources.IntegrationIsNotConfiguredMessage,
                        null);
                    ((MainWindowViewModel)this.mainViewModel.Value).SelectedDeliveryOffer = new DeliveryOfferChooserDialogResult(ChooserDialogResult.CancelDialogResult, null);
                    return;
                }

                if (baseEcsSystem.EcsMode == iikoTransport.EmployeesService.Contracts.FrontPlugin.EcsMode.NotificationOnly)
                {
                    ((MainWindowViewModel)this.mainViewModel.Value).SelectedDeliveryOffer = new DeliveryOfferChooserDialogResult(ChooserDialogResult.OkDialogResult, null);
                    return;
                }

                arg.ViewManager.ChangeProgressBarMessage(DeliveryExternalCourierServiceLocalResources.RequestCalculateOfferMessage);

                try
                {
                    iikoTransport.EmployeesService.Contracts.FrontPlugin.GetEcsDeliveryOptionsRequest request = new iikoTransport.EmployeesService.Contracts.FrontPlugin.GetEcsDeliveryOptionsRequest(
                        deliveryPoint: MainWindowViewModel.ConvertFrontApiDeliveryPointTo(arg.DeliveryPoint),
                        ecsIds: [arg.Id]);
                    // Asks for options for just this one ECS, with a 30-second timeout. Both
                    // exception handlers below return before the window is shown.
                    iikoTransport.EmployeesService.Contracts.FrontPlugin.GetEcsDeliveryOptionsResponse response = this.cloudApiClient.Call<iikoTransport.EmployeesService.Contracts.FrontPlugin.GetEcsDeliveryOptionsRequest, iikoTransport.EmployeesService.Contracts.FrontPlugin.GetEcsDeliveryOptionsResponse>("PluginsEmployees/GetEcsDeliveryOptions", request, new CallSettings(timeout: TimeSpan.FromSeconds(30)));
                    this.log.Value.Info($"Call to GetEcsDeliveryOptions() is successful.");

                    // Both offers are set on the shared view model that the window shown below
                    // binds to.
                    var (asapOffer, delayedOffer) = MainWindowViewModel.ConvertResponseToDeliveryOfferModel(response, arg.Id);
                    ((MainWindowViewModel)this.mainViewModel.Value).AsapDeliveryOffer = asapOffer;
                    ((MainWindowViewModel)this.mainViewModel.Value).DelayedDeliveryOffer = delayedOffer;
                }
                catch (ExchangeDisabledException)
                {
                    // Logs, posts an error message to the host and shows a popup.
                    // SelectedDeliveryOffer stays at the Default set above.
                    this.log.Value.Error("Error get delivery offers because exchange with iikoTransport disabled");
                    PluginContext.Operations.AddErrorMessage(DeliveryExternalCourierServiceLocalResources.IikoTransportExchangeDisabledMessage, DeliveryExternalCourierServiceLocalResources.ExternalCourierServices);
                    arg.ViewManager.ShowOkPopup(DeliveryExternalCourierServiceLocalResources.ExternalCourierServices,
                                DeliveryExternalCourierServiceLocalResources.IikoTransportExchangeDisabledMessage,
                                null);
                    return;
                }
                catch (Exception ex)
                {
                    arg.ViewManager.ShowOkPopup(
                            DeliveryExternalCourierServiceLocalResources.ExternalCourierServices,
                            DeliveryExternalCourierServiceLocalResources.IikoTransportGetEcsListErrorMessage,
                            null);
                    this.log.Value.Error("Failed to GetEcsDeliveryOptions() from iikoTransportClient", ex);
                    return;
                }

                this.windowsShower.Value.Show(this.mainViewModel.Value);
            });

            return ((MainWindowViewModel)this.mainViewModel.Value).SelectedDeliveryOffer;
        }

        /// <summary>
        /// Called by the timer. On failure it warns only on the first of a run of failures and
        /// leaves the previous arrays in place. On success it rebuilds `services` from the ECS list
        /// and posts one reconnect notification if the last run had failed.
        /// </summary>
        private void LoadServices()
        {
            this.log.Value.Info("Plugin is calling GetEcsList() from iikoTransportClient");

            iikoTransport.EmployeesService.Contracts.FrontPlugin.GetEcsListResponse response;
            try
            {
                // The custom parser is passed so the JSON is deserialized with EcsSystemConverter
                // rather than default settings.
                response = this.cloudApiClient.Call<object, iikoTransport.EmployeesService.Contracts.FrontPlugin.GetEcsListResponse>(
                        "PluginsEmployees/GetEcsList",
                        null,
                        new CallSettings(timeout: TimeSpan.FromSeconds(30)),
                        this.EcsListResponseParser);

                this.log.Value.Info($"Call to GetEcsList() is successful. Plugin received {response.EcsInfo.Length} ECSs.");
                this.lastEcsRequestSuccess = true;
            }
            catch (ExchangeDisabledException)
            {
                // The earlier failure already warned. Returning keeps repeated timer ticks from
                // posting the same warning again.
                if (!lastEcsRequestSuccess)
                {
                    return;
                }

                this.log.Value.Error("Plugin disabled because exchange with iikoTransport disabled");
                PluginContext.Operations.AddWarningMessage(DeliveryExternalCourierServiceLocalResources.IikoTransportExchangeDisabledMessage, DeliveryExternalCourierServiceLocalResources.ExternalCourierServices);
                this.lastEcsRequestSuccess = false;
                // Makes the next successful load announce that the connection is restored.
                this.shouldShowReconnectMessage = true;
                return;
            }
            catch (Exception ex)
            {
                if (!lastEcsRequestSuccess)
                {
                    return;
                }

                this.log.Value.Error("Failed to GetEcsList() from iikoTransportClient", ex);
                PluginContext.Operations.AddWarningMessage(DeliveryExternalCourierServiceLocalResources.IikoTransportGetEcsListErrorMessage, DeliveryExternalCourierServiceLocalResources.ExternalCourierServices);
                this.lastEcsRequestSuccess = false;
                this.shouldShowReconnectMessage = true;
                return;
            }

            // Rebuilt on every successful load and assigned once below, so readers never see an
            // empty list in between. If no ECS matches, the list stays empty.
            (Guid, string, bool, byte[], string)[] services = [];
            // An empty list counts as success for the reconnect notice below, but it resets the
            // flag. A later failure then returns without warning.
            if (response.EcsInfo.Length == 0)
            {
                this.lastEcsRequestSuccess = false;
            }
            this.baseEcsSystems = response.EcsInfo;
            // Matches on the runtime type name of the deserialized entry, so only an entry of that
            // exact concrete type is offered.
            var yandexEcsSystem = baseEcsSystems.FirstOrDefault(ecs => ecs.GetType().Name == "YandexEcsSystem");
            if (yandexEcsSystem != null)
            {
                // The display name is the type name with "EcsSystem" removed; for example, a type
                // named "FooEcsSystem" would give "Foo". The logo is read from an embedded
                // resource, and the active flag comes from the entry itself.
                services = [
                    (yandexEcsSystem.Id, yandexEcsSystem.GetType().Name.Replace("EcsSystem", string.Empty), yandexEcsSystem.IsActive, DeliveryExternalCourierServicePlugin.GetResourceBytes("Resto.Front.Api.DeliveryExternalCourierService.Resources.LogoYandexEcsDark.png"), ""),
                ];
            }

            this.services = services;
            foreach (var service in services)
            {
                this.log.Value.Info($"Plugin received ECS: (serviceId = {service.Item1}, serviceName = {service.Item2}). ");
            }

            if (!this.shouldShowReconnectMessage)
            {
                return;
            }

            this.log.Value.Info("Connection with iikoTransport restored");
            PluginContext.Operations.AddNotificationMessage(DeliveryExternalCourierServiceLocalResources.EcsFrontNotificationMessageOnReconnect, DeliveryExternalCourierServiceLocalResources.ExternalCourierServices);
            this.shouldShowReconnectMessage = false;
        }

        /// <summary>
        /// Builds new settings on each call with EcsSystemConverter added. LoadServices later picks
        /// entries by their runtime type.
        /// </summary>
        private iikoTransport.EmployeesService.Contracts.FrontPlugin.GetEcsListResponse EcsListResponseParser(string json)
        {
            JsonSerializerSettings serializerSettings = new JsonSerializerSettings();
            serializerSettings.Converters.Add(new EcsSystemConverter());

            return JsonConvert.DeserializeObject<iikoTransport.EmployeesService.Contracts.FrontPlugin.GetEcsListResponse>(json, serializerSettings);
        }

        /// <summary>
        /// Reads an embedded resource of this assembly fully into a new array. It throws
        /// ArgumentException when the name does not match any manifest resource.
        /// </summary>
        public static byte[] GetResourceBytes(string resourceName)
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();

            // Get the resource stream
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    throw new ArgumentException($"Resource '{resourceName}' not found.");
                }

                // Convert stream to byte array
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Shuts the UI thread down first and waits for it, then disposes the timer subscription. A
        /// load already in progress is not awaited here.
        /// </summary>
        public void Dispose()
        {
            ShutdownUiDispatcher();
            this.subscriptions.Dispose();
            this.log.Value.Info($"DeliveryExternalCourierServicePlugin stopped.");
        }
    }
}
