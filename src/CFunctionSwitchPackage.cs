/*
 * Ties the native function-switch module's lifetime to a SimpleInjector package. Constructing the
 * package initializes the module, RegisterServices adds the resolver to the container, and Dispose
 * deinitializes the module. Because the package is constructed before RegisterServices is called,
 * the module is initialized before the container can create the resolver.
 */
using System;
using SimpleInjector;
using SimpleInjector.Advanced;
using SimpleInjector.Packaging;
using Common.Feature.Mode;
using Common.Internal;
using Contract.System.FunctionSwitchLib;
using System.Runtime.InteropServices;
using RSy3_ManagedCommon;
using Resolver;



namespace Resolver
{
    // Registers interface to ReSy3
    public class CFunctionSwitchPackage : IPackage, IDisposable
    {
        #region Public functions

        // Public constructors
        public CFunctionSwitchPackage()
        {
            Resolver.FunctionSwitchModule.Feature_Init();
        }

        #endregion


        #region Implementation of IPackage

        public virtual void RegisterServices(Container container)
        {
            // Appending keeps other feature resolvers registered for the same interface, and the
            // singleton lifestyle builds one resolver per container.
            container.AppendToCollection(typeof(IDeviceFeatureResolver<FunctionSwitch>), Lifestyle.Singleton.CreateRegistration<FunctionSwitchResolver>(container));
        }
        #endregion
        #region Private/Protected Functions

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            // Only the public Dispose passes true, so Feature_DeInit runs only through an explicit
            // Dispose call.
            if (disposing)
            {
                //Dispose managed resources
                Resolver.FunctionSwitchModule.Feature_DeInit();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }


}
