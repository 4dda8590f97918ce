using System;

using iikoTransport.EmployeesService.Contracts.FrontPlugin;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Formatting = Newtonsoft.Json.Formatting;

namespace Resto.Front.Api.DeliveryExternalCourierService.Converters;

internal class EcsSystemConverter : JsonConverter<BaseEcsSystem>
{
    public override BaseEcsSystem ReadJson(JsonReader reader, Type objectType, BaseEcsSystem? existingValue, bool hasExistingValue, JsonSerializer serializer)
    {
        // Load the object from the reader to examine its properties
        var jsonObject = JObject.Load(reader);

        // Read the 'type' field to determine which class to reconstruct
        string? type = jsonObject["type"]?.Value<string>();

        // Extract common properties
        Guid id = jsonObject["id"]?.ToObject<Guid>() ?? throw new JsonException("Required field 'id' is missing.");
		CourierCallMode courierCallMode = jsonObject["courierCallMode"]?.ToObject<CourierCallMode>() ?? default;
		EcsMode ecsMode = jsonObject["ecsMode"]?.ToObject<EcsMode>() ?? default;
		bool isActive = jsonObject["isActive"]?.Value<bool>() ?? false;

        // Instantiate the appropriate object based on the 'type' field
        return type switch
        {
            "OneSync" => new OneSyncEcsSystem(id, courierCallMode, ecsMode, isActive),
            "Yandex" => new YandexEcsSystem(id, courierCallMode, ecsMode, isActive),
            _ => throw new JsonException($"Unknown ECS system type: '{type}'.")
        };
    }

    public override void WriteJson(JsonWriter writer, BaseEcsSystem? value, JsonSerializer serializer)
    {
        throw new NotSupportedException("Serialization of EcsSystem is not supported.");
    }
}
