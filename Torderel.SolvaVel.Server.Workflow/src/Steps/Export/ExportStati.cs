using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;

using Torderel.SolvaVel.Interface;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Server.Workflow.Utils;

using Microsoft.Win32;

namespace Torderel.SolvaVel.Server.Workflow.Steps.Export
{
	/// <summary>
	/// Export status parameter
	/// </summary>
	public sealed class ExportStati
	{
		/// <summary>
		/// Gets or sets a value indicating whether [status bezahlt am].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [status bezahlt am]; otherwise, <c>false</c>.
		/// </value>
		public bool StatusBezahltAm { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [status name und ort].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [status name und ort]; otherwise, <c>false</c>.
		/// </value>
		public bool StatusNameUndOrt { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [status text].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [status text]; otherwise, <c>false</c>.
		/// </value>
		public bool StatusText { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [status warenart].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [status warenart]; otherwise, <c>false</c>.
		/// </value>
		public bool StatusWarenart { get; set; }
  	}

}
