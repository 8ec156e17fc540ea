/*
 * Strength as two decimals, Stevec and Imenovalec, each carrying its own unit code and unit text.
 */
namespace TALRITIX.eHealth.IK.Model.Vmesniki.Recepti
{
    public interface IJakost
    {
        decimal Stevec { get; set; }
        string KodaEMStevca { get; set; }
        string EMStevca { get; set; }
        decimal Imenovalec { get; set; }
        string KodaEMImenovalca { get; set; }
        string EMImenovalca { get; set; }
    }
}
