namespace Torderel.SolvaVel.Interface.DataObjects
{
    /// <summary>
    /// Zählfeld Wert
    /// </summary>
    public enum ZaehlWert
    {
        /// <summary>0,01 €</summary>
        Wert0_01 = 3,
        /// <summary>0,02 €</summary>
        Wert0_02 = 4,
        /// <summary>0,05 €</summary>
        Wert0_05 = 5,
        /// <summary>0,10 €</summary>
        Wert0_1 = 6,
        /// <summary>
        /// 0,20 €
        /// </summary>
        Wert0_2 = 7,
        /// <summary>
        /// 0,50 €
        /// </summary>
        Wert0_5 = 8,
        /// <summary>
        /// 1,00 €
        /// </summary>
        Wert1 = 9,
        /// <summary>
        /// 2,00 €
        /// </summary>
        Wert2 = 10,
        /// <summary>
        /// 5,00 €
        /// </summary>
        Wert5 = 11,
        /// <summary>
        /// 10,00 €
        /// </summary>
        Wert10 = 12,
        /// <summary>
        /// 20,00 €
        /// </summary>
        Wert20 = 13,
        /// <summary>
        /// 50,00 €
        /// </summary>
        Wert50 = 14,
        /// <summary>
        /// 100,00 €
        /// </summary>
        Wert100 = 15,
        /// <summary>
        /// 200,00 €
        /// </summary>
        Wert200 = 16,
        /// <summary>
        /// 500,00 €
        /// </summary>
        Wert500 = 17
    }
}
