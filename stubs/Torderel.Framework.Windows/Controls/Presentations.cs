// Part of the replacement of the application framework Torderel.Framework: texts and images of presentation keys (action ids) for controls.
using System.Drawing;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;

namespace Torderel.Framework.Windows.Controls
{
    /// <summary>
    /// The text and image shown for a presentation key: those of the presentation registered with the
    /// presentation manager, else the resource entries "&lt;key&gt;_Text", "&lt;key&gt;_Image" and "&lt;key&gt;_LargeImage".
    /// </summary>
    public static class Presentations
    {
        public static string Text(WorkItem workItem, string key)
        {
            var presentation = workItem?.Services.Get<IPresentationManager>()?.GetPresentation(key, workItem);
            return presentation?.Text ?? Resource<string>(workItem, key + "_Text");
        }

        public static Image Image(WorkItem workItem, string key, bool large = false)
        {
            var presentation = workItem?.Services.Get<IPresentationManager>()?.GetPresentation(key, workItem);
            return presentation?.Image
                ?? (large ? Resource<Image>(workItem, key + "_LargeImage") : null)
                ?? Resource<Image>(workItem, key + "_Image");
        }

        private static T Resource<T>(WorkItem workItem, string name) where T : class
        {
            var resources = workItem?.Services.Get<IResourceDataManager>();
            return resources == null ? null : resources.Get<T>(name);
        }
    }
}
