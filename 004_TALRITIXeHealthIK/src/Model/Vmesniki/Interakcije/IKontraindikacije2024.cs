using TALRITIX.eHealth.IK.Model.Recepti.Zdravila;
using TALRITIX.eHealth.IK.Model.Interakcije;
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Interakcije
{
  /// <summary>
  /// Vmesnik za izračun kontraindikacij med zdravili
  /// </summary>
  public interface IKontraindikacije2024
  {
    /// <summary>
    /// Seznam zdravil, za katera ni na voljo podatkov
    /// </summary>
    Zdravilo[] NeznanaZdravila { get; set; }
    /// <summary>
    /// Kontraindikacije zdravila
    /// </summary>
    Kontraindikacije2024Zdravilo[] KontraindikacijeZdravilo { get; set; }
  }
}
