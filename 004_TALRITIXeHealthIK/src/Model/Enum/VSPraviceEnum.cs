namespace TALRITIX.eHealth.IK.Model.Enum
{
    /// <summary>
    /// Pravice (vloge) uporabnika v varnostni shemi. The member names are the role names the
    /// sign-in service returns and the grants the methods require, compared as ToString().
    /// </summary>
    public enum VSPraviceEnum
    {
        ODDAJA_RECEPTA,
        ISKANJE_RECEPTA,
        RAZVELJAVITEV_RECEPTA,
        ZAVRNITEV_RECEPTA,
        IZDAJANJE_ZDRAVILA,
        RAZVELJAVITEV_IZDAJE,
        SESTRA_ADMINISTRATOR_ZDRAVSTVENE_USTANOVE
    }
}
