using System;
using System.Runtime.CompilerServices;

using Torderel.Framework.Diagnostics;
using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Interface.DataObjects;

using Excel = Microsoft.Office.Interop.Excel;

using System.Windows.Forms;

namespace Torderel.SolvaVel.ExcelAccess
{
    [UsedImplicitly]
    public sealed partial class ExcelLegacyWrapper : IExcelLegacyWrapper, IDisposable
    {
    }
}
