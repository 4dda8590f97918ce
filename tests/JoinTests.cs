/*
 * Checks two lookups: how long the shared container keeps the objects it makes, and how the
 * view-model resolver maps a type to its interface. ContainerService.Instance is one shared
 * object, so its registrations outlast each test. That is why each test registers its own nested
 * type.
 */
using System;
using System.Collections.Generic;
using Resto.Front.Api.DeliveryExternalCourierService.Core.SimpleIoC;
using Resto.Front.Api.DeliveryExternalCourierService.ViewModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The joins behind an offer request: the offer callback and the chooser window share the view
    /// model through the container, and the window finds its template through the resolver.
    /// </summary>
    public class JoinTests
    {
        /// <summary>
        /// An empty private type that serves only as a key for registering and resolving, so no
        /// other test's registration can clash with it.
        /// </summary>
        private sealed class Singleton
        {
        }

        private sealed class Transient
        {
        }

        [Fact]
        public void ASingletonIsMadeOnceAtItsFirstResolve()
        {
            var made = 0;
            ContainerService.Instance.Register(() => { made++; return new Singleton(); }).AsSingleton();
            // The count is still 0 here, so registration alone doesn't call the factory. After the
            // two resolves below it is 1.
            Assert.Equal(0, made);

            Assert.Same(ContainerService.Instance.Resolve<Singleton>(), ContainerService.Instance.Resolve<Singleton>());
            Assert.Equal(1, made);
        }

        [Fact]
        public void WithoutAsSingletonEachResolveMakesANewInstance()
        {
            ContainerService.Instance.Register(() => new Transient());

            Assert.NotSame(ContainerService.Instance.Resolve<Transient>(), ContainerService.Instance.Resolve<Transient>());
        }

        [Fact]
        public void TheResolverKeepsTheFirstInterfaceAndRefusesAnUnknownType()
        {
            var resolver = new ViewModelInterfaceResolver();
            resolver.Register(typeof(Singleton), typeof(IDisposable));
            // Registering the same type a second time doesn't replace the first mapping, so
            // GetInterface still returns IDisposable.
            resolver.Register(typeof(Singleton), typeof(ICloneable));

            Assert.Equal(typeof(IDisposable), resolver.GetInterface(typeof(Singleton)));
            // A type with no registration throws rather than returning null.
            Assert.Throws<KeyNotFoundException>(() => resolver.GetInterface(typeof(Transient)));
        }
    }
}
