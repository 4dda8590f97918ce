/*
 * Checks that the plug-in's GetEcsList parser turns each JSON entry into a typed system object and
 * rejects bad entries. Parse makes a plug-in with no constructor run, finds the private parser by
 * reflection and calls it. Parse also unwraps reflection's exception so that each test sees the
 * parser's own error.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using iikoTransport.EmployeesService.Contracts.FrontPlugin;
using Newtonsoft.Json;
using Resto.Front.Api.DeliveryExternalCourierService;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The GetEcsList answer as the plug-in's own parser reads it. The plug-in's constructor
    /// starts WPF, which doesn't run here, so the parser is called on an instance made without it.
    /// </summary>
    public class EcsListTests
    {
        private static GetEcsListResponse Parse(string json)
        {
            // GetUninitializedObject runs no constructor and no field initializer, so the parser
            // must work with every field at its default.
            var plugin = FormatterServices.GetUninitializedObject(typeof(DeliveryExternalCourierServicePlugin));
            // The lookup is by name, so renaming the parser makes this null and the Invoke below
            // fails before parsing.
            var parser = typeof(DeliveryExternalCourierServicePlugin).GetMethod("EcsListResponseParser", BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                return (GetEcsListResponse)parser.Invoke(plugin, new object[] { json });
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps whatever the parser throws, so rethrowing the inner exception lets
                // Assert.Throws match the parser's own exception type.
                throw e.InnerException;
            }
        }

        [Fact]
        public void ParsesEachEntryIntoItsType()
        {
            var response = Parse(@"{""ecsInfo"": [
                {""type"": ""Yandex"", ""id"": ""6f1c3c43-9d43-4a48-9b7b-1d4c2f1c5a01"", ""courierCallMode"": 0, ""ecsMode"": ""NotificationOnly"", ""isActive"": true},
                {""type"": ""OneSync"", ""id"": ""0b9e8f0e-3c55-4f3f-8d8e-2f7d0c7a1b02""}]}");

            var yandex = Assert.IsType<YandexEcsSystem>(response.EcsInfo[0]);
            Assert.Equal(Guid.Parse("6f1c3c43-9d43-4a48-9b7b-1d4c2f1c5a01"), yandex.Id);
            Assert.Equal(EcsMode.NotificationOnly, yandex.EcsMode);
            Assert.True(yandex.IsActive);
            var oneSync = Assert.IsType<OneSyncEcsSystem>(response.EcsInfo[1]);
            Assert.Equal(Guid.Parse("0b9e8f0e-3c55-4f3f-8d8e-2f7d0c7a1b02"), oneSync.Id);
            // The second entry gives neither ecsMode nor isActive, so the expected values here are
            // the defaults: EcsMode.Default and false.
            Assert.Equal(EcsMode.Default, oneSync.EcsMode);
            Assert.False(oneSync.IsActive);
        }

        [Theory]
        [InlineData(@"{""ecsInfo"": [{""type"": ""Unknown"", ""id"": ""6f1c3c43-9d43-4a48-9b7b-1d4c2f1c5a01""}]}")]
        [InlineData(@"{""ecsInfo"": [{""type"": ""Yandex"", ""isActive"": true}]}")]
        public void RejectsAnUnknownTypeOrAMissingId(string json)
        {
            // Assert.Throws needs exactly JsonException, so a derived exception type would fail
            // these cases.
            Assert.Throws<JsonException>(() => Parse(json));
        }
    }
}
