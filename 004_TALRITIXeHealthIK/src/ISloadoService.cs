/*
 * Internal string-based contract for an echo and for single or multiple medicine checks.
 */
namespace TALRITIX.eHealth.IK {
    internal interface ISloadoService {
        
        string Echo(string ping);
        
        string DrugCheck(string sloadoMedicineCheck);
        
        string DrugMultiCheck(string sloadoMedicineMultiCheck);
    }
}
