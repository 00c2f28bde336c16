/*
 * Handles numbered commands from the host office application by writing key/value metadata onto
 * the active document. For the two save-format commands it also passes the active workbook to a
 * Connector, but only when the document has been saved before. Execute maps a dispatch id onto
 * SetExcelSaveFormat or SetMetadata, and both reach the document through the Application property.
 * That property reads the context stored by Initialize or Connect, so one of those must run first.
 * Results come back as codes: 0 for success, 1 for an odd-length metadata list, and 2 for an
 * unknown id or a thrown exception.
 */
using System;
using System.Collections;
using Torderel.Framework.Diagnostics;
using TORDEREL.Framework.Interop.Office.Goal;
using TORDEREL.Framework.Interop.Office.Goal.ComponentInterface;
using TORDEREL.Framework.Interop.Office.Goal.MSOTypes;
using Torderel.SolvaVel.Server;

// ReSharper disable CheckNamespace

namespace Torderel.SolvaVel.GoalExtension
{
/// <summary>
    /// Command, that can be executed from a TORDEREL document via the command 
    /// GOALExtension::SetExcelSaveFormat:n.a
    /// </summary>
    [UsedImplicitly]
    public sealed class Extension : ExtensionStartupAdapter, IExtensionSetup, IComponentProvider, IExtension
    {
        /// <summary>
        /// Set by Initialize or Connect and cleared by Disconnect; every path to the active
        /// document goes through it.
        /// </summary>
        private IOfficeContext3 context;

        /// <summary>
        /// Created on the first AddComponent call, so it stays null until then and lookups must
        /// allow for that.
        /// </summary>
        private Hashtable hostedComponents;

        /// <summary>
        /// High frequent commands should be handled here.
        /// Lees frequent commands should be handled in a service interface.
        /// </summary>
        /// <param name="dispID">Ids have to be unique.</param>
        /// <param name="additionalInfo">Metadata key/value pairs</param>
        /// <returns></returns>
        #region Integration Framework_MS Office_Goal communications

        public override int Execute(int dispID, string[] additionalInfo)
        {
            // The int is cast to DispatchIds; 0, 1 and 2 select a handler, and any other value,
            // e.g. 7, reaches default and returns 2.
            switch ((DispatchIds)dispID)
            {
                // Ids 0 and 1 differ only in the format string written into the document metadata.
                case DispatchIds.SetExcelSaveFormat:
                    return SetExcelSaveFormat("MicrosoftDocFormat");

                case DispatchIds.SetNewExcelSaveFormat:
                    return SetExcelSaveFormat("NativeDocMacroEnabled");

                case DispatchIds.SetMetadata:
                    // additionalInfo is passed through unchanged and must hold alternating keys
                    // and values.
                    return SetMetadata(additionalInfo);

                default:
                    return 2;
            }
        }

        private static void AddMetaData(TORDEREL.Framework.Interop.Office.Goal.Common.IMetaData metaData, string key, string value)
        {
            // Overwriting an existing key rather than adding it keeps each key once, so a second
            // write replaces the first.
            if (metaData.Exists(key))
            {
                metaData[key] = value;
                return;
            }

            metaData.Add(key, value);
            return;
        }

        private void CallAktualisierung()
        {
            // If the application is not an IApplication7, nothing is updated and the caller is not
            // told.
            var app = Application as IApplication7;

            if (app == null)
                return;

            // use reflaction to get native Application!
            try
            {


                var servicelayerApplicationProvider = app as TORDEREL.Framework.Interop.Office.Goal.Common.IServicelayerApplicationProvider;
                if (servicelayerApplicationProvider == null)
                    return;

                TORDEREL.Framework.Interop.Office.IOfficeApplication app2 = servicelayerApplicationProvider.OfficeApplication;
                // The native instance is found through reflection by property name; if the runtime
                // type has no property named NativeInstance, the method returns without doing
                // anything.
                System.Reflection.PropertyInfo prop = app2.GetType().GetProperty("NativeInstance");
                if (prop == null)
                    return;

                // Declared dynamic so ActiveWorkbook is resolved at run time; a missing member
                // throws and is caught by the empty catch below.
                dynamic nativeinstance = prop.GetValue(app2);
                if (nativeinstance == null)
                    return;

                var wb = nativeinstance.ActiveWorkbook;

                // The using block disposes the Connector as soon as Update returns or throws.
                using (Connector connector = new Connector())
                {
                    connector.Update(wb, true);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Sets the save format for the current excel document.
        /// </summary>
        /// <param name="saveFormat">
        /// Available values:
        ///     "MicrosoftDocFormat"
        ///     "NativeDocMacroEnabled"
        /// </param>
        /// <returns></returns>
        private int SetExcelSaveFormat(string saveFormat)
        {
            try
            {
                // The format string is stored under a fixed key; a null ActiveDocument makes this
                // throw, and the method returns 2.
                AddMetaData(Application.ActiveDocument.MetaData, "999933", saveFormat);

                // Only documents saved at least once trigger CallAktualisierung, and since that
                // method catches its own exceptions the result stays 0.
                if (Application.ActiveDocument.WasEverSaved)
                {
                    CallAktualisierung();
                }

                return 0;
            }
            catch
            {
                return 2;
            }
        }

        /// <summary>
        /// Sets metadata entries on the current document.
        /// </summary>
        /// <param name="parameters">
        /// Alternating keys and values.
        /// </param>
        /// <returns></returns>
        private int SetMetadata(string[] parameters)
        {
            try
            {
                // An odd count means a key without a value; e.g. {"a","1","b"} returns 1 before
                // the document is touched, while a null array throws and returns 2.
                if (parameters.Length % 2 != 0)
                {
                    return 1;
                }

                // The document is disposed when the block ends, including on the early return of
                // 0.
                using (var doc = Application.ActiveDocument)
                {
                    var metaData = doc.MetaData;

                    // Steps by two, with index i as key and i+1 as value; {"a","1","a","2"} writes
                    // a=1, then overwrites it with a=2.
                    for (int i = 0; i < parameters.Length; i += 2)
                    {
                        var key = parameters[i];
                        var value = parameters[i + 1];

                        AddMetaData(metaData, key, value);
                    }
                    return 0;
                }
            }
            catch
            {
                return 2;
            }
        }

        #endregion

        #region IExtensionSetup Members

        public void Initialize(object objContext)
        {
            // A null argument leaves any earlier context in place, while an object of another type
            // replaces it with null through the as cast.
            if (objContext != null)
            {
                context = objContext as IOfficeContext3;
            }
        }

        public object InitializeExtensionPoint(ExtensionContext extensionContext)
        {
            return null;
        }

        #endregion

        #region IComponentProvider Members

        public object GetComponent(Type interfaceType)
        {
            object ret = null;
            if (interfaceType != null)
            {
                string strType = interfaceType.FullName;
                // Yields null when the type is null, no component has been added yet, or nothing
                // is stored under the type's full name.
                if (hostedComponents != null)
                {
                    ret = hostedComponents[strType];
                }
            }
            return ret;
        }

        public object GetComponentFromName(string typeIdentifier)
        {
            // hostedComponents is used here without a null check; QueryComponentFromName wraps
            // this call and turns any exception into null.
            return hostedComponents[typeIdentifier];
        }

        /// <summary>
        /// Return component if typeIdentifier is known, otherwise return null
        /// </summary>
        /// <param name="typeIdentifier"></param>
        /// <returns></returns>
        [UsedImplicitly]
        public object QueryComponentFromName(string typeIdentifier)
        {
            try
            {
                return GetComponentFromName(typeIdentifier);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Properties
        public IApplication Application
        {
            get
            {
                IApplication iApplication = null;
                // The calc application wins when both are set; with neither, or with no context,
                // callers receive null.
                if (Context != null)
                {
                    if (Context.CalcApplication != null)
                    {
                        iApplication = Context.CalcApplication;
                    }
                    else if (Context.TextApplication != null)
                    {
                        iApplication = Context.TextApplication;
                    }
                }
                return iApplication;
            }
        }

        /// <summary>
        /// Exposes the stored IOfficeContext3 field as the narrower IOfficeContext.
        /// </summary>
        private IOfficeContext Context
        {
            get { return context; }
        }
        #endregion

        #region Methods

        [UsedImplicitly]
        private void AddComponent(string componentName, object component)
        {
            if (hostedComponents == null)
            {
                hostedComponents = new Hashtable();
            }
            // Removing first lets a second registration replace the component, because
            // Hashtable.Add would otherwise throw on the duplicate key.
            if (hostedComponents.ContainsKey(componentName))
            {
                hostedComponents.Remove(componentName);
            }
            hostedComponents.Add(componentName, component);
        }

        [UsedImplicitly]
        private void AddComponent(Type typeInf, object component)
        {
            if (hostedComponents == null)
            {
                hostedComponents = new Hashtable();
            }
            // A null type adds nothing, although the table has already been created.
            if (typeInf != null)
            {
                if (hostedComponents.ContainsKey(typeInf.FullName))
                {
                    hostedComponents.Remove(typeInf.FullName);
                }
                // Keyed by FullName so that GetComponent(Type) finds it using the same key.
                hostedComponents.Add(typeInf.FullName, component);
            }
        }

        #endregion

        #region IExtension Members

        public void Connect(object objContext, ExtensionExecuteMode reason)
        {
            try
            {
                // The as cast yields null for any other type instead of throwing.
                context = objContext as IOfficeContext3;
            }
            catch (Exception)
            {
            }
        }

        public void Disconnect()
        {
            // The application is read before the context is cleared, because Application reaches
            // it through the context.
            var app = Application;
            if (app != null)
                app.Disconnect();
            context = null;
        }

        #endregion
    }

    public enum DispatchIds
    {
        SetExcelSaveFormat = 0,
        SetNewExcelSaveFormat = 1,
        SetMetadata = 2,
    }
}
// ReSharper restore CheckNamespace
