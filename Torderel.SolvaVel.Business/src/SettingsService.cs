/*
 * Loads and stores the tool's settings and e-mail templates through the injected environment
 * service. Settings are read and written by reflection: each property with a
 * ConfigDbSettingAttribute maps to a config-DB key, booleans are stored as 1 or 0, and logging
 * also records a timestamp that limits it to one day. If any mapped key is missing, reading falls
 * back to attribute defaults and writes them back. E-mail templates are kept as one JSON string
 * per template and converted with DataContractJsonSerializer in both directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;
using Settings = Torderel.SolvaVel.Interface.Settings;

namespace Torderel.SolvaVel.Business
{
	/// <summary>
	///     Diese Klasse enthält die Implementierung des IService-Interfaces. Im zugehörigen PlugIn-Descriptor werden die im
	///     Framework 1:n zugeordneten Bestandteile für das IService-Interface mit dieser Klasse verknüpft.
	/// </summary>
	[global::Torderel.Framework.PlugInModel.Service(typeof(ISettingsService))]
	[global::Torderel.Framework.Diagnostics.UsedImplicitly]
	public sealed class SettingsService : ISettingsService
	{
		private const string ToolIniFile = @"DvSolvaVel.ini";

		/// <summary>
		/// Default template as a JSON-serialized EMail, handed to GetEMailSettings by both e-mail
		/// read methods.
		/// </summary>
		private const string DefaultEMail = "{\"Aktiv\":true,\"Betreff\":\"%SolvaVelTyp% - Exportdaten vom %AktDatum%\",\"Empfaenger\":\"\",\"Guid\":\"Guid\",\"Kopie\":\"\",\"Nachricht\":\"Sehr geehrte Damen und Herren,\\u000d\\u000a\\u000d\\u000aim Anhang dieser E - Mail befinden sich in der Regel mehrere Dateien. Es sind Erfassungs - Dateien im TORDEREL-Format oder Postversand-Format aus dem Programm TORDEREL Kassen - und Warenerfassung f.Office.\\u000d\\u000a\\u000d\\u000aVor der weiteren Bearbeitung ist es notwendig diese Dateien auf Ihrer Festplatte zu speichern. Entfernen Sie gegebenenfalls Datei-Endungen des Formats *.dat\\u000d\\u000a\\u000d\\u000a\\u000d\\u000aMit freundlichem Gruß\",\"Programmstandard\":true}";

		/// <summary>
		/// The only store used; every read and write below goes through this service.
		/// </summary>
		private readonly IEnvironmentService environmentService;

		[InjectionConstructor]
		public SettingsService([ServiceDependency] IEnvironmentService environmentService)
		{
			this.environmentService = environmentService;
		}

		public Settings GetDefaultSettings()
		{
			var settings = new Settings();

			// Properties whose descriptor has no DefaultValueAttribute keep the value set by the
			// Settings constructor.
			foreach (PropertyInfo info in typeof(Settings).GetProperties())
			{
				// Default-Wert setzen
				var attributes = TypeDescriptor.GetProperties(settings);
				var defaultAttribute = attributes[info.Name].Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
				if (null != defaultAttribute) 
					info.SetValue(settings, defaultAttribute.Value);
			}

			return settings;
		}

		public Settings ReadSettings()
		{
			var settings = new Settings();

			// ReadConfigDb may already have filled some properties before failing; that partial
			// object is discarded in favour of a full set of defaults.
			if (!ReadConfigDb(settings))
			{
				// Defaultwerte verwenden
				settings = GetDefaultSettings();

				// Defaultwert in ConfigDB schreiben.
				WriteSettings(settings);
			}

			return settings;
		}

		public int ToolBuildVersion(bool kasse)
		{
			return 43;
		}

        public EMailList ReadEmailSettings()
        {
            var eMailList = new EMailList();

            var emailSettings = environmentService.GetEMailSettings(DefaultEMail);

            // Entries that ReadToObject returns as null are dropped, so one bad entry does not
            // stop the others from loading.
            var emailsJson = from jsonEMail in (IEnumerable<string>)emailSettings
                             let email = ReadToObject(jsonEMail)
                             where email != null
                             select email;

            foreach (var eMail in emailsJson)
            {
                eMailList.Add(eMail);
            }

            // Wenn aus der Config-DB jeweils nur 1 E-Mail-Vorlage gelesen wird, dann diese auf aktiv setzen
            if (eMailList.Count == 1)
            {
                ((EMail)eMailList[0]).Aktiv = true;
            }

            // Null when no template is active; with several active, the first in read order wins.
            eMailList.AktivEMail = eMailList.Cast<EMail>().FirstOrDefault(item => item.Aktiv);
            return eMailList;
        }

        public List<EMail> ReadEmails()
        {
            var emailList = new List<EMail>();

            var emailSettings = environmentService.GetEMailSettings(DefaultEMail);

            var emailsJson = from jsonEMail in (IEnumerable<string>)emailSettings
                             let email = ReadToObject(jsonEMail)
                             where email != null
                             select email;

            foreach (var email in emailsJson)
            {
                emailList.Add(email);
            }

            // Wenn aus der Config-DB jeweils nur 1 E-Mail-Vorlage gelesen wird, dann diese auf aktiv setzen
            if (emailList.Count == 1)
            {
                emailList[0].Aktiv = true;
            }

            return emailList;
        }

        public void WriteEmailSettings(EMailList eMailSettings)
        {
            // Vor dem Speichern muessen die bestehenden Email-Settings geloescht werden
            environmentService.RemoveEMailSettings();

            foreach (EMail curEmailVorlage in eMailSettings)
            {
                var json = WriteFromObject(curEmailVorlage);

                // Default-Einstellung in die Config-DB schreiben
                environmentService.SetEMailSetting(curEmailVorlage.Programmstandard, json);
            }
        }

        #region private
        private EMail ReadToObject(string json)
        {
            try
            {
                var eMail = new EMail();
                using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(json)))
                {
                    eMail = new DataContractJsonSerializer(eMail.GetType()).ReadObject(ms) as EMail;
                }
                return eMail;
            }
            catch (ArgumentNullException exception)
            {
                Tracer.Error("SolvaVel", exception);
                return null;
            }
        }

        private string WriteFromObject(EMail email)
        {
            using (var ms = new MemoryStream())
            {
                var serializer = new DataContractJsonSerializer(typeof(EMail));

                serializer.WriteObject(ms, email);
                byte[] json = ms.ToArray();

                return System.Text.Encoding.UTF8.GetString(json, 0, json.Length);
            }
        }

        public void WriteSettings(Settings settings)
		{
			// Only the first ConfigDbSettingAttribute of a property is used; properties without
			// one are not stored.
			foreach (PropertyInfo info in settings.GetType().GetProperties())
			{
				object[] attributes = info.GetCustomAttributes(typeof(ConfigDbSettingAttribute), true);

				if (0 == attributes.Length)
					continue;

				var firstConfigDbAttribute = attributes[0] as ConfigDbSettingAttribute;
				if (null == firstConfigDbAttribute)
					continue;

				object value = info.GetValue(settings);

				if (info.PropertyType == typeof(Boolean))
				{
					var checkedValue = Convert.ToBoolean(value);
					// Booleans go into the config DB as 1 or 0, matching the Int16 comparison in
					// ReadConfigDb.
					environmentService.SetSetting(firstConfigDbAttribute.SettingKey, checkedValue ? 1 : 0);
					
					// Logging-Datum speichern
					if (firstConfigDbAttribute.SettingKey.Equals("Logging"))
						environmentService.SetSetting("LogDatum", checkedValue ? DateTime.Now.ToString(CultureInfo.CurrentCulture) : "");
				}
				else
					environmentService.SetSetting(firstConfigDbAttribute.SettingKey, value);
			}
		}

		private bool ReadConfigDb(Settings settings)
		{
			foreach (PropertyInfo info in settings.GetType().GetProperties())
			{
				object[] attributes = info.GetCustomAttributes(typeof (ConfigDbSettingAttribute), true);

				if (0 == attributes.Length)
					continue;

				var firstConfigDbAttribute = attributes[0] as ConfigDbSettingAttribute;
				if (null == firstConfigDbAttribute)
					continue;

				dynamic value = environmentService.GetSetting(firstConfigDbAttribute.SettingKey);
				// A single missing key aborts the whole read with false, which makes ReadSettings
				// switch to defaults.
				if (null == value)
					// No settings fo the tool in configdb
					return false;

				if (info.PropertyType == typeof(Boolean))
				{
					// Only a stored value of 1 reads as true; 0 and any other number read as
					// false.
					dynamic intvalue = Convert.ToInt16(value);
					info.SetValue(settings, (intvalue == 1));

					// Protokollierung ist seit unbestimmter Zeit aktiv. Soll aber nur 24 h laufen.
					if (firstConfigDbAttribute.SettingKey.Equals("Logging") && ((intvalue == 1)))
					{
						dynamic logDatum = environmentService.GetSetting("LogDatum");
						if (null == logDatum)
							info.SetValue(settings, false);

						DateTime pdDate;
						if (DateTime.TryParse(logDatum, out pdDate))
						{
							// Example: logging enabled at 10:00 and read at 10:01 the next day is
							// more than one day old, so both keys are cleared and the flag is
							// switched off in the stored settings and in this object.
							if (DateTime.Now > pdDate.AddDays(1))
							{
								environmentService.SetSetting("LogDatum", "");
								environmentService.SetSetting("Logging", 0);
								settings.Protokollierung = false;
							}
						}
					}
				}
				else if (info.PropertyType == typeof(Int32))
				{
					// Converted explicitly so that a stored value of another numeric type can
					// still be assigned to an Int32 property.
					dynamic intvalue = Convert.ToInt32(value);
					info.SetValue(settings, intvalue);
				}
				else
					info.SetValue(settings, value);
			}

			return true;
		}
		#endregion
	}
}
