// Stand-in for the Office extension host ("Goal"): the extension model an add-in such as Torderel.SolvaVel.GoalExtension implements.
namespace TORDEREL.Framework.Interop.Office.Goal
{
    public enum ExtensionExecuteMode { Startup }

    public sealed class ExtensionContext
    {
    }

    public interface IExtension
    {
        void Connect(object context, ExtensionExecuteMode reason);
        void Disconnect();
    }

    public interface IExtensionSetup
    {
        void Initialize(object context);
        object InitializeExtensionPoint(ExtensionContext extensionContext);
    }

    // The host calls Execute with a command's dispatch id and its additional information.
    public abstract class ExtensionStartupAdapter
    {
        // 2: the command is not known to the extension.
        public virtual int Execute(int dispID, string[] additionalInfo) => 2;
    }
}

namespace TORDEREL.Framework.Interop.Office.Goal.ComponentInterface
{
    using System;

    public interface IComponentProvider
    {
        object GetComponent(Type interfaceType);
        object GetComponentFromName(string typeIdentifier);
    }
}
