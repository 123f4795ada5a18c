/*
 * Builds the container as the host does, with "kb1" connected, and checks through the package's
 * single resolver that Set succeeds only for devices the module currently holds. xUnit creates a
 * new instance for each test, so every test gets its own container and package.
 */
using System;
using System.Linq;
using SimpleInjector;
using Common.DeviceDetection;
using Common.Feature.Mode;
using Common.Internal;
using Contract.Common;
using Contract.System.FunctionSwitchLib;
using Xunit;

// The stand-in module's state is process-wide
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Resolver.Tests
{
    // Joins the package as the host does
    public class PackageTests : IDisposable
    {
        private readonly Container container = new Container();
        private readonly DeviceDetection detection = new DeviceDetection();
        private readonly CFunctionSwitchPackage package = new CFunctionSwitchPackage();
        private readonly IDeviceFeatureResolver<FunctionSwitch> resolver;

        public PackageTests()
        {
            container.RegisterSingleton<IDeviceDetection>(detection);
            container.RegisterSingleton<IThreadSafeList<ConnectedDevice>>(new ThreadSafeList<ConnectedDevice>(new[] { new ConnectedDevice(new Device("kb1")) }));
            package.RegisterServices(container);
            // Single throws unless exactly one resolver is registered.
            resolver = container.GetAllInstances<IDeviceFeatureResolver<FunctionSwitch>>().Single();
        }

        public void Dispose()
        {
            package.Dispose();
        }

        /// <summary>
        /// Only the path varies; the function key is always on and the media key off.
        /// </summary>
        private Boolean Set(String path)
        {
            return resolver.Set(new FunctionSwitch(new Device(path), true, false));
        }

        [Fact]
        public void Loading_HandsConnectedDevicesToModule_AndReleasesItOnDispose()
        {
            Assert.Equal(0x1234, resolver.Id);
            Assert.True(Set("kb1"));
            Assert.False(Set("kb2"));
            package.Dispose();
            // The fixture's Dispose later calls package.Dispose a second time.
            Assert.False(Set("kb1"));
        }

        [Fact]
        public void DetectedDevices_AreAddedToAndRemovedFromModule()
        {
            detection.Report(new Device("kb2"), true);
            Assert.True(Set("kb2"));
            detection.Report(new Device("kb2"), false);
            Assert.False(Set("kb2"));
        }
    }
}
