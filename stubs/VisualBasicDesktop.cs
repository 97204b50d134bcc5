// Stand-in for the Windows-only desktop part of the Visual Basic runtime, which .NET on Linux does not ship:
// only the types and namespaces that My_Project names, so that the program builds and runs here.
namespace Microsoft.VisualBasic.ApplicationServices
{
    public enum AuthenticationMode
    {
        Windows,
        ApplicationDefined
    }

    public class ConsoleApplicationBase
    {
        /// <summary>
        /// Ignores authenticationMode and, unlike Visual Basic's class, offers no CommandLineArgs.
        /// </summary>
        public ConsoleApplicationBase(AuthenticationMode authenticationMode)
        {
        }
    }
}

namespace Microsoft.VisualBasic.Devices
{
    public class Computer
    {
        public Computer()
        {
        }
    }
}

namespace Microsoft.VisualBasic.MyServices
{
}

namespace Microsoft.VisualBasic.MyServices.Internal
{
}
