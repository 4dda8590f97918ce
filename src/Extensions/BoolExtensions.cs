namespace Resto.Front.Api.DeliveryExternalCourierService.Extensions
{
    public static class BoolExtensions
    {
        private static readonly object True = true;
        private static readonly object False = false;

        /// <summary>
        /// Returns one shared box per value, so setting a bool dependency property allocates nothing.
        /// </summary>
        public static object ToBoxedBool(this bool value) => value ? True : False;
    }
}
