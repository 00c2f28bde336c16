// Part of the replacement of the application framework Torderel.Framework: the designer component holding a view's smart part infos.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torderel.Framework.PresentationModel.SmartParts
{
    public class SmartPartInfoProvider : System.ComponentModel.Component
    {
        public List<ISmartPartInfo> Items { get; } = new List<ISmartPartInfo>();

        /// <summary>The first info of the requested type, or null.</summary>
        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType) => Items.FirstOrDefault(smartPartInfoType.IsInstanceOfType);
    }
}
