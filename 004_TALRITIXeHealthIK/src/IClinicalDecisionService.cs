namespace TALRITIX.eHealth.IK {
    /// <summary>
    /// Operations of the ClinicalDecision REST service; like SLOADO it has no security header.
    /// </summary>
    public interface IClinicalDecisionService {

        string Echo(string ping);

        string MultipleAnalysis(string locIds);

        string MultipleAnalysisWithMonograph(string locIds);

        string InteractionMonograph(string docId);

        string FullPlagMonograph(string locId, bool pregnancy, bool lactation, System.DateTime birthDate, string gender);
    }
}
