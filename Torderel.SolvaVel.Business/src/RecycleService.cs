/*
 * Moves a file to the recycle bin instead of deleting it outright, showing only error dialogs
 * rather than progress or confirmation.
 */
namespace Torderel.SolvaVel.Business
{
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;
    using Torderel.SolvaVel.Interface;
    using Microsoft.VisualBasic.FileIO;

    [Service(typeof(IRecycleService)), UsedImplicitly]
    public sealed class RecycleService : IRecycleService
    {
        public void Recyle(string file)
        {
            FileSystem.DeleteFile(file, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
        }
    }
}
