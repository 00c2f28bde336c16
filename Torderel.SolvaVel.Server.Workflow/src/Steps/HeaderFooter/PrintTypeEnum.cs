/*
 * Chooses between the capture print layout and the report one.
 */
namespace Torderel.SolvaVel.Server.Workflow.Steps.HeaderFooter
{
    enum PrintTypeEnum
    {
        Erfassung,
        Bericht
    }
}
