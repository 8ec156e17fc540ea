/*
 * Nested data classes with no logic for the pregnancy, lactation, age and gender answer about one
 * drug. The tree runs from FullPlagMonographResponse through PLAGResponse and PLAGRoot to
 * PLAGData, which holds four sections. Each section pairs its own Check and Message with a Data
 * object, so every section carries a status separate from the root's. Every leaf is a string or a
 * list of strings, so nothing here parses or checks values.
 */
using System.Collections.Generic;

namespace TALRITIX.eHealth.IK.Model.External.Messages.ClinicalDecision
{
    /// <summary>
    /// Answer of fullPLAGMonograph: pregnancy, lactation, age and gender data of one drug for the
    /// given patient.
    /// </summary>
    public class FullPlagMonographResponse
    {
        /// <summary>
        /// As a reference-type property this stays null until set, and each nested level below
        /// works the same way, so code reading a deep value must check every step for null.
        /// </summary>
        public PLAGResponse PLAGResponse { get; set; }
    }

    public class PLAGResponse
    {
        public string PLAGLocalId { get; set; }
        public string PLAGLocalName { get; set; }
        public PLAGRoot PLAGRoot { get; set; }
    }

    public class PLAGRoot
    {
        public string Check { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Any of the four sections can be null on its own, independent of the others.
        /// </summary>
        public PLAGData Data { get; set; }
    }

    public class PLAGData
    {
        public PregnancyData Preg { get; set; }
        public LactationData Lact { get; set; }
        public AgeDataWrapper Age { get; set; }
        public GenderDataWrapper Gender { get; set; }
    }

    public class PregnancyData
    {
        public string Check { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Pregnancy details sit one level deeper, at Data.Pregnancy, the same way lactation sits
        /// at Data.Lactation.
        /// </summary>
        public PregnancyDataContent Data { get; set; }
    }

    public class PregnancyDataContent
    {
        public PregnancyDetails Pregnancy { get; set; }
    }

    public class PregnancyDetails
    {
        public string Classification { get; set; }
        public string Alert { get; set; }
        public string FormerFDAPregnancyRiskCategory { get; set; }
        public string AustralianPregnancyRiskCategory { get; set; }
        public string CrossesPlacenta { get; set; }
        public List<string> Dependencies { get; set; }
        public string References { get; set; }
    }

    public class LactationData
    {
        public string Check { get; set; }
        public string Message { get; set; }
        public LactationDataContent Data { get; set; }
    }

    public class LactationDataContent
    {
        public LactationDetails Lactation { get; set; }
    }

    public class LactationDetails
    {
        public string LactationSeverityClassification { get; set; }
        public string LactationCategory { get; set; }
        public string AAPClassification { get; set; }
        public string Alert { get; set; }
        public string SummaryAndRecommendation { get; set; }
        public string ExcretedInMilk { get; set; }
        public List<string> Dependencies { get; set; }
        public string References { get; set; }
    }

    public class AgeDataWrapper
    {
        public string Check { get; set; }
        public string Message { get; set; }
        public AgeDataContent Data { get; set; }
    }

    public class AgeDataContent
    {
        /// <summary>
        /// Unlike the pregnancy and lactation sections, the age section keeps a group label beside
        /// its details object.
        /// </summary>
        public string AgeGroup { get; set; }
        public AgeDetails AgeData { get; set; }
    }

    public class AgeDetails
    {
        public string AgeSeverityClassification { get; set; }
        public string Alert { get; set; }
        public string Considerations { get; set; }
        /// <summary>
        /// This is singular Dependency here and in GenderDetails but plural Dependencies in the
        /// pregnancy and lactation classes, so code shared between sections must use the right
        /// name.
        /// </summary>
        public List<string> Dependency { get; set; }
        public string References { get; set; }
    }

    public class GenderDataWrapper
    {
        public string Check { get; set; }
        public string Message { get; set; }
        public GenderDataContent Data { get; set; }
    }

    public class GenderDataContent
    {
        public string GenderGroup { get; set; }
        public GenderDetails GenderData { get; set; }
    }

    public class GenderDetails
    {
        /// <summary>
        /// This has no section prefix, unlike AgeSeverityClassification and
        /// LactationSeverityClassification.
        /// </summary>
        public string SeverityClassification { get; set; }
        public string Alert { get; set; }
        public string Considerations { get; set; }
        public List<string> Dependency { get; set; }
        public string References { get; set; }
    }
}
