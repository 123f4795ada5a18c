// Stand-in for the device host's contract and common libraries: the members this package uses.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SimpleInjector;
using Common.DeviceCallbacks;
using Common.DeviceDetection;
using Contract.Common;

namespace SimpleInjector.Packaging
{
    public interface IPackage
    {
        void RegisterServices(Container container);
    }
}

namespace Contract.Common
{
    public record Device(String Path);

    public record ConnectedDevice(Device Device);
}

namespace Contract.System.FunctionSwitchLib
{
    public record FunctionSwitch(Device Device, Boolean FNKeyState, Boolean MediaKeyState);
}

namespace Common.Feature.Mode
{
    public interface IDeviceFeatureResolver<T>
    {
        int Id { get; }
        Boolean Set(T pItem);
    }
}

namespace Common.DeviceCallbacks
{
    public delegate void DeviceDetectionHandler(DeviceDetection_EventArgs args);
}

namespace Common.DeviceDetection
{
    public record DeviceDetection_EventArgs(Device Device);

    public interface IDeviceDetection
    {
        event DeviceDetectionHandler DeviceAdded;
        event DeviceDetectionHandler DeviceRemoved;
    }

    // Told by its owner that a device came or went
    public class DeviceDetection : IDeviceDetection
    {
        public event DeviceDetectionHandler DeviceAdded;
        public event DeviceDetectionHandler DeviceRemoved;

        public void Report(Device device, Boolean added)
        {
            (added ? DeviceAdded : DeviceRemoved)?.Invoke(new DeviceDetection_EventArgs(device));
        }
    }
}

namespace Common.Internal
{
    public interface IThreadSafeList<T>
    {
        IReadOnlyList<T> List { get; }
    }

    public record ThreadSafeList<T>(IReadOnlyList<T> List) : IThreadSafeList<T>;
}

namespace RSy3_ManagedCommon
{
    // Hands the native layer a copy of the device's path, freed on Dispose
    public class CDeviceInstM : IDisposable
    {
        private readonly IntPtr inst;

        public CDeviceInstM(Device device)
        {
            inst = Marshal.StringToHGlobalAnsi(device.Path);
        }

        public IntPtr DeviceInst()
        {
            return inst;
        }

        public void Dispose()
        {
            Marshal.FreeHGlobal(inst);
        }
    }
}
