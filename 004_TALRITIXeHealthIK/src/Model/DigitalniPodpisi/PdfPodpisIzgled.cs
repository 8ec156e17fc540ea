/*
 * COM-visible settings object made of strings, a font size, six visibility flags and an image
 * string, reached by COM clients only through IPdfPodpisIzgled. Its only logic is ToString, which
 * writes every property as one comma-separated name = value line.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.DigitalniPodpisi;

namespace TALRITIX.eHealth.IK.Model.DigitalniPodpisi
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("209411C2-9109-4811-BA37-A5957EFE8351")]
    public class PdfPodpisIzgled : IPdfPodpisIzgled
    {
        public string Slika { get; set; }


        public string ImePdfSlojaZaPodpis{ get; set; }
        public string PodpisNamen{ get; set; }
        public string FizicnaLokacija{ get; set; }
        /// <summary>
        /// Value type, so an unset size stays 0 and ToString prints FontVelikost = 0.
        /// </summary>
        public int FontVelikost { get; set; }
        public string FontIme { get; set; }
        public bool PodpisnikViden { get; set; }
        public bool IzdajateljCertifikataViden { get; set; }
        public bool VeljavnostCertifikataVidna { get; set; }
        public bool SerijskaStCertifikataVidna { get; set; }
        public bool CasPodpisaViden { get; set; }
        public bool PodpisnikVImenuViden { get; set; }
        public string OriginalniPodpisnik { get; set; }

        /// <summary>
        /// Joins each label with its value, so a null string property leaves nothing between its
        /// label and the next comma, and bools print as True or False. The printed order differs
        /// from the declaration order, with Slika last. Example: FontIme Arial, FontVelikost 10 and
        /// all flags false give '..., FontIme = Arial, FontVelikost = 10, PodpisnikViden = False,
        /// ...'.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ImePdfSlojaZaPodpis = " + ImePdfSlojaZaPodpis +
                ", PodpisNamen = " + PodpisNamen +
                ", FizicnaLokacija = " + FizicnaLokacija +
                ", FontIme = " + FontIme +
                ", " + string.Format("FontVelikost = {0}, ", FontVelikost) +
                string.Format("PodpisnikViden = {0}, ", PodpisnikViden) +
                string.Format("IzdajateljCertifikataViden = {0}, ", IzdajateljCertifikataViden) +
                string.Format("VeljavnostCertifikataVidna = {0}, ", VeljavnostCertifikataVidna) +
                string.Format("SerijskaStCertifikataVidna = {0}, ", SerijskaStCertifikataVidna) +
                string.Format("CasPodpisaViden = {0}, ", CasPodpisaViden) +
                string.Format("PodpisnikVImenuViden = {0}, ", PodpisnikVImenuViden) +
                "OriginalniPodpisnik = " + OriginalniPodpisnik +
                ", Slika = " + Slika
            );
        }
    }
}
