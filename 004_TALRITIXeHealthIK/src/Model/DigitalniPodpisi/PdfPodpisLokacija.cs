/*
 * COM-visible holder for a rectangle given by lower-left and upper-right integer corners, a page
 * number and three flags, with a ToString that sums them up on one line.
 */
using System;
using System.Runtime.InteropServices;

using TALRITIX.eHealth.IK.Model.Vmesniki.DigitalniPodpisi;

namespace TALRITIX.eHealth.IK.Model.DigitalniPodpisi
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8E7CFFBD-7A02-42BE-88A1-8D163BD7F78D")]
    public class PdfPodpisLokacija : IPdfPodpisLokacija
    {
        public int LevoSpodajX { get; set; }
        public int LevoSpodajY { get; set; }
        public int DesnoZgorajX { get; set; }
        public int DesnoZgorajY { get; set; }
        public int StranSt { get; set; }
        public bool ZadnjaStran { get; set; }
        public bool PredZadnjaStran { get; set; }
        public bool MilimetriVPiksle { get; set; }

        /// <summary>
        /// Prints the corners first, then the page number and the flags. Example: corners 50, 40,
        /// 250, 120 on page 1 with all flags false give 'LLx/LLy - URx/URy = 50/40 - 250/120,
        /// StranSt = 1, ZadnjaStran = False, PredZadnjaStran = False, MilimetriVPiksle = False'.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                string.Format("LLx/LLy - URx/URy = {0}/{1} - {2}/{3}, ", LevoSpodajX, LevoSpodajY, DesnoZgorajX, DesnoZgorajY) +
                 string.Format("StranSt = {0}, ", StranSt) +
                string.Format("ZadnjaStran = {0}, ", ZadnjaStran) +
                string.Format("PredZadnjaStran = {0}, ", PredZadnjaStran) +
                string.Format("MilimetriVPiksle = {0}", MilimetriVPiksle) 
            );
        }

    }
}
