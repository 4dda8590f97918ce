// Stand-in for the cloud's contracts (iikoTransport.EmployeesService.Contracts), which can't be had
// here: the courier services that GetEcsList returns. EcsSystemConverter builds them from JSON.
using System;

namespace iikoTransport.EmployeesService.Contracts.FrontPlugin
{
    public enum CourierCallMode
    {
        Default,
    }

    public enum EcsMode
    {
        Default,
        NotificationOnly,
    }

    public abstract class BaseEcsSystem
    {
        protected BaseEcsSystem(Guid id, CourierCallMode courierCallMode, EcsMode ecsMode, bool isActive)
        {
            this.Id = id;
            this.CourierCallMode = courierCallMode;
            this.EcsMode = ecsMode;
            this.IsActive = isActive;
        }

        public Guid Id { get; }

        public CourierCallMode CourierCallMode { get; }

        public EcsMode EcsMode { get; }

        public bool IsActive { get; }
    }

    public sealed class YandexEcsSystem : BaseEcsSystem
    {
        public YandexEcsSystem(Guid id, CourierCallMode courierCallMode, EcsMode ecsMode, bool isActive)
            : base(id, courierCallMode, ecsMode, isActive)
        {
        }
    }

    public sealed class OneSyncEcsSystem : BaseEcsSystem
    {
        public OneSyncEcsSystem(Guid id, CourierCallMode courierCallMode, EcsMode ecsMode, bool isActive)
            : base(id, courierCallMode, ecsMode, isActive)
        {
        }
    }

    public sealed class GetEcsListResponse
    {
        public BaseEcsSystem[] EcsInfo { get; set; }
    }
}
