/*
 * Checks that a range handed in by the caller exists and that the Excel access service treats it
 * as a single range. If not, it shows message KB10088 or KB10087 and leaves Successfully false.
 */
namespace Torderel.SolvaVel.Server.Workflow.Steps.ImportText
{
	using Torderel.Framework.Messages;
	using Torderel.Framework.PresentationModel;
	using Torderel.Framework.ServiceModel;
	using Torderel.SolvaVel.Interface;

	internal sealed class CheckTextRangeWorkItem : UIWorkItem
	{
		private readonly IExcelAccessService excelAccessService;

		/// <summary>
		/// Can only be set from outside and is read only by the dynamic check in OnRunStarted.
		/// </summary>
		public object Range { private get; set; }

		public bool Successfully { get; set; }

		public CheckTextRangeWorkItem([ServiceDependency] IExcelAccessService excelAccessService)
		{
			this.excelAccessService = excelAccessService;
		}

		protected override void OnRunStarted()
		{
			dynamic range = Range;
			if (range == null)
			{
				ShowMessage("KB10088");
				Successfully = false;
				return;
			}

			if (!excelAccessService.SingleRange(range))
			{
				ShowMessage("KB10087");
				Successfully = false;
				return;
			}
			Successfully = true;
		}

		private void ShowMessage(string msg, params object[] paraStrings)
		{
			Services.Get<IMessageManager>(true).Show<MessageResult>(msg, paraStrings);
		}
	}
}
