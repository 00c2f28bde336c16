namespace Torderel.SolvaVel.Presentation.Einstellungen
{
}
