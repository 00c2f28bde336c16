namespace Torderel.SolvaVel.Business
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Irw
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;
        internal Irw()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Torderel.SolvaVel.Business.Irw", typeof(Irw).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ContextDatenpfad
        {
            get
            {
                return ResourceManager.GetString("ContextDatenpfad", resourceCulture);
            }
        }

        internal static string EmptyContext
        {
            get
            {
                return ResourceManager.GetString("EmptyContext", resourceCulture);
            }
        }

        internal static string Environment
        {
            get
            {
                return ResourceManager.GetString("Environment", resourceCulture);
            }
        }

        internal static string Geschaeftspartner
        {
            get
            {
                return ResourceManager.GetString("Geschaeftspartner", resourceCulture);
            }
        }

        internal static string Verwalti
        {
            get
            {
                return ResourceManager.GetString("Verwalti", resourceCulture);
            }
        }
    }
}
