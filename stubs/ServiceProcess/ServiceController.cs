// Stand-in for System.ServiceProcess.ServiceController of the .NET Framework, which asks the
// Windows Service Control Manager for a service's state (Mono's implementation on Linux throws
// NotImplementedException). The product's service here is the stand-in server
// (stubs/UserLockServer): the service runs when its named pipe accepts a connection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Pipes;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    /// <summary>
    /// A service of this machine, known by the named pipe it listens on.
    /// </summary>
    public class ServiceController : Component
    {
        /// <summary>
        /// The services this machine knows: the product's server (service UL2000) and its
        /// administration pipe.
        /// </summary>
        static readonly Dictionary<string, string> ServicePipes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "UL2000", @"userlock\admin" },
        };

        readonly string _pipeName;

        public ServiceController(string name)
        {
            if (!ServicePipes.TryGetValue(name, out _pipeName))
                throw new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", name));
            MachineName = ".";
        }

        public string MachineName { get; private set; }

        /// <summary>
        /// Running when the service's pipe accepts a connection within half a second, Stopped
        /// otherwise.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                try
                {
                    using (NamedPipeClientStream pipe = new NamedPipeClientStream(MachineName, _pipeName, PipeDirection.InOut))
                        pipe.Connect(500);
                    return ServiceControllerStatus.Running;
                }
                catch (Exception)
                {
                    return ServiceControllerStatus.Stopped;
                }
            }
        }
    }
}
