using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;
using Torderel.SolvaVel.Server.Workflow.Base;
using Torderel.SolvaVel.Interface.DataObjects;
using Torderel.SolvaVel.Interface;

namespace Torderel.SolvaVel.Server.Workflow.Steps
{
    /// <summary>
    /// Work item to write the workbook settings of the running context
    /// back to the Excel workbook.
    /// </summary>
    internal class WriteSettingsWorkItem : StepWorkItem
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteSettingsWorkItem"/> class.
        /// </summary>
        /// <param name="excelAccessService">
        /// The excel access service.
        /// </param>
        public WriteSettingsWorkItem([ServiceDependency] IExcelAccessService excelAccessService)
        {
            this.excelAccessService = excelAccessService;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the running context.
        /// </summary>
        /// <value>
        /// The in data.
        /// </value>
        public RunningContext Context { get; set; }

        #endregion

        #region Methods

        protected override void OnRunStarted()
        {
            using (Tracer.TraceMethod("SolvaVel", this))
            {
                // Writes the whole settings object of the running context into the workbook;
                // Context must be set before Run.
                this.excelAccessService.WriteBusinessObject(Context.WorkbookSettings, Context.Workbook, this);

                // Success is set only when the write returns; if it throws, this line is never
                // reached.
                Success = true;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The excel access service.
        /// </summary>
        private readonly IExcelAccessService excelAccessService;

        #endregion
    }
}
