/*
 * Hosts the resolver package from the console. The devices named in the arguments are registered
 * as the connected list, and a detection service is registered with them. The package registers
 * its services into the same container. The program then prints each resolver's Id and runs
 * commands from standard input until it ends, after which the package is disposed.
 */
using System;
using System.Linq;
using SimpleInjector;
using Common.DeviceDetection;
using Common.Feature.Mode;
using Common.Internal;
using Contract.Common;
using Contract.System.FunctionSwitchLib;
using Resolver;

namespace Example
{
    // Does the host's part: the arguments are the connected devices, standard input the commands
    public static class Program
    {
        public static void Main(String[] args)
        {
            var container = new Container();
            var detection = new DeviceDetection();
            container.RegisterSingleton<IDeviceDetection>(detection);
            // Registered before RegisterServices, so the package can read the devices already
            // connected when it loads.
            container.RegisterSingleton<IThreadSafeList<ConnectedDevice>>(new ThreadSafeList<ConnectedDevice>(args.Select(path => new ConnectedDevice(new Device(path))).ToArray()));

            using (var package = new CFunctionSwitchPackage())
            {
                package.RegisterServices(container);
                var resolvers = container.GetAllInstances<IDeviceFeatureResolver<FunctionSwitch>>();
                foreach (var resolver in resolvers)
                {
                    Console.WriteLine("Id: " + resolver.Id);
                }

                String line;
                // ReadLine gives null at end of input, which ends the loop and leaves the using
                // block.
                while ((line = Console.ReadLine()) != null)
                {
                    var words = line.Split(' ');
                    // An empty line splits to one empty word and matches no command, like any
                    // unknown word, so it is ignored.
                    if (words[0] == "add" || words[0] == "remove")
                    {
                        detection.Report(new Device(words[1]), words[0] == "add");
                    }
                    else if (words[0] == "set")
                    {
                        foreach (var resolver in resolvers)
                        {
                            // Any word other than "on" means off: "set kb1 on off" builds
                            // FunctionSwitch(kb1, true, false) and prints one True or False per
                            // resolver.
                            Console.WriteLine(resolver.Set(new FunctionSwitch(new Device(words[1]), words[2] == "on", words[3] == "on")));
                        }
                    }
                }
            }
        }
    }
}
