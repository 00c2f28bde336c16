// Part of the replacement of the application framework Torderel.Framework: the settings contract of option pages.
namespace Torderel.Framework.SettingsModel
{
    public interface ISettings
    {
    }
}
