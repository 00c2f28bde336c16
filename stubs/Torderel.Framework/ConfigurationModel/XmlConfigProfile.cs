// Part of the replacement of the application framework Torderel.Framework: the configuration profile of an application.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Torderel.Framework.Diagnostics;

namespace Torderel.Framework.ConfigurationModel
{
    public interface IConfigurationProfile
    {
        // Names of the assemblies that form the type catalogue (empty: the application folder's assemblies).
        IList<string> Assemblies { get; }

        // Id of the application's component in the configuration database, or null.
        string ApplicationComponent { get; }

        // Log file of the tracer; may contain {LogPath} (the component's log folder) and {MachineName}.
        string LogFile { get; }
    }

    // Reads <Configuration>
    //         <Application Component="id" />  <Tracing LogFile="{LogPath}\name.log" />
    //         <Assemblies><Assembly Name="Assembly.Name" />...</Assemblies>
    //       </Configuration>
    public class XmlConfigProfile : IConfigurationProfile
    {
        public XmlConfigProfile(string path)
        {
            Path = path;
            Assemblies = new List<string>();
            try
            {
                // Paths are written with backslashes by the Windows-style callers.
                string file = File.Exists(path) ? path : path?.Replace('\\', System.IO.Path.DirectorySeparatorChar);
                if (file == null || !File.Exists(file))
                {
                    Tracer.Error("Framework", "Configuration profile {0} not found.", path);
                    return;
                }
                XElement root = XDocument.Load(file).Root;
                Assemblies = root.Elements("Assemblies").Elements("Assembly").Select(a => (string)a.Attribute("Name")).Where(n => !string.IsNullOrEmpty(n)).ToList();
                ApplicationComponent = (string)root.Element("Application")?.Attribute("Component");
                LogFile = (string)root.Element("Tracing")?.Attribute("LogFile");
            }
            catch (Exception ex)
            {
                Tracer.Error("Framework", ex, "Configuration profile " + path + " could not be read.");
            }
        }

        public string Path { get; }

        public IList<string> Assemblies { get; private set; }

        public string ApplicationComponent { get; private set; }

        public string LogFile { get; private set; }
    }
}
