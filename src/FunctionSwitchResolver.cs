using Common.DeviceCallbacks;
using Common.DeviceDetection;
using Common.Feature.Mode;
using Common.Internal;
using Contract.Common;
using Contract.System.FunctionSwitchLib;
using RSy3_ManagedCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Resolver
{
    // Resolves to extern C interface
    public class FunctionSwitchResolver : IDeviceFeatureResolver<FunctionSwitch>, IDisposable
    {

        #region Public functions

        public FunctionSwitchResolver(IDeviceDetection pDetection, IThreadSafeList<ConnectedDevice> pDevices)
        {
            // First register to be informed about additional found or lost devices
            if (pDetection != null)
            {
                // Subscribe before walking the current list, so a device that arrives while the
                // list is being walked still reaches the native layer. With no detection, only
                // devices already connected are reported.
                pDetection.DeviceAdded += DeviceAdded;
                pDetection.DeviceRemoved += DeviceRemoved;
            }

            // Then add already connected devices
            foreach (var connectedDevice in pDevices.List)
            {
                // The wrapper lives only for the native call and is disposed right after it; add,
                // remove and set all follow this pattern.
                using (var d = new CDeviceInstM(connectedDevice.Device))
                {
                    Resolver.FunctionSwitchModule.Feature_AddDevice(d.DeviceInst());
                }
            }

            // Id is read from the native module only after the existing devices have been
            // registered.
            this.Id = Resolver.FunctionSwitchModule.Feature_GetModulePid();
        }
        
        // Handlers to react on detected or removed devices
        #region Overrides of IDeviceFeatureResolver<FunctionSwitch>

        public virtual void DeviceAdded(DeviceDetection_EventArgs args)
        {
            // Create wrapper and add the C++ concrete implementation to the interface
            using (var d = new CDeviceInstM(args.Device))
            {
                Resolver.FunctionSwitchModule.Feature_AddDevice(d.DeviceInst());
            }
          
        }

        public virtual void DeviceRemoved(DeviceDetection_EventArgs args)
        {
            // Create wrapper and remove the C++ concrete implementation from the interface
            using (var d = new CDeviceInstM(args.Device))
            {
                Resolver.FunctionSwitchModule.Feature_RemoveDevice(d.DeviceInst());
            }
        }

        #endregion

        #region Implementation of IDeviceFeatureResolver<FunctionSwitch>

        public virtual int Id { get; set; }

        public virtual Boolean Add(ref FunctionSwitch rpItem)
        {
            return true;
        }

        public virtual Boolean Delete(FunctionSwitch pItem)
        {
            return true;
        }

        public virtual Boolean Set(FunctionSwitch pItem)
        {
            using (var d = new CDeviceInstM(pItem.Device))
            {
                // Returns the native layer's result; the wrapper is disposed before returning.
                return Resolver.FunctionSwitchModule.FunctionSwitch_SetFunctionStates(d.DeviceInst(),pItem.FNKeyState, pItem.MediaKeyState);
            }
        }

        public virtual Boolean Get(ref FunctionSwitch rpItem)
        {
            return true;
        }

        #endregion

        #endregion

        #region Private/Protected Functions

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
