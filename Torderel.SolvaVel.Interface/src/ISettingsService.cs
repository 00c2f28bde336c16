using System.Collections.Generic;
using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface.DataObjects;

namespace Torderel.SolvaVel.Interface {
    /// <summary>
    /// Interface for the service ISettingService.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface ISettingsService
    {
        #region service methods

        /// <summary>
        /// Never returns null.
        /// </summary>
        [NotNull]
        Settings ReadSettings();

        /// <summary>
        /// The settings argument must not be null.
        /// </summary>
        void WriteSettings( [NotNull] Settings settings );

        /// <summary>
        /// Default settings, used when none have been stored.
        /// </summary>
        Settings GetDefaultSettings();
        /// <summary>
        /// Build number of the tool; kasse chooses between the Kasse and the Ware tool.
        /// </summary>
        int ToolBuildVersion(bool kasse);
        /// <summary>
        /// Reads the E mail settings.
        /// </summary>
        /// <returns></returns>
        EMailList ReadEmailSettings();

        /// <summary>
        /// Writes the E mail settings.
        /// </summary>
        /// <param name="eMailSettings">The E mail settings.</param>
        void WriteEmailSettings( EMailList eMailSettings );

        /// <summary>
        /// Reads the E mails.
        /// </summary>
        /// <returns></returns>
        List<EMail> ReadEmails();

        #endregion
    }
}
