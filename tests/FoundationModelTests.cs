/*
 * Checks the enum extension methods that translate between enum members and the string codes
 * carried by documents and services. Each lookup reads one attribute: XmlValue, XmlValueNumeric,
 * the for-control variants, the multi-value attributes, the SINCP codes or plain string values. A
 * lookup that takes a default returns it for a code no member carries, and reading an attribute a
 * member lacks gives null. The last test turns codes into display text through XsltHelper.
 */
using TALRITIX.eHealth.IK.Helpers;
using TALRITIX.eHealth.IK.Model.Attributes;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Transform;
using Xunit;

/// <summary>
/// Enum members and the codes the documents and services exchange, read through the extension
/// methods as the readers, creators and mappings call them.
/// </summary>
public class FoundationModelTests
{
    [Fact]
    public void XmlValue_WritesTheCodeAndReadsItBack_UnknownCodeGivesTheDefault()
    {
        Assert.Equal("26", S45KronicnoStanje.Glavkom.GetXmlValue());
        Assert.Equal(S45KronicnoStanje.Glavkom, "26".GetXmlValue<S45KronicnoStanje>());
        // No member carries code 39 here, so the default passed in comes back rather than an
        // exception.
        Assert.Equal(S45KronicnoStanje.NiDoloceno, "39".GetXmlValue(S45KronicnoStanje.NiDoloceno));
    }

    [Fact]
    public void XmlValueNumeric_ReadsTheStatusNumber()
    {
        Assert.Equal(S26StatusNapotnice.Izvedena, "11".GetGenericEnumAttrFromStringValue<S26StatusNapotnice, XmlValueNumeric>(S26StatusNapotnice.Neznan));
        Assert.Equal(S26StatusNapotnice.Vpisana, "2".GetGenericEnumAttrFromStringValue<S26StatusNapotnice, XmlValueNumeric>(S26StatusNapotnice.Neznan));
        // An unmatched status number falls back to Neznan, the default passed in.
        Assert.Equal(S26StatusNapotnice.Neznan, "9".GetGenericEnumAttrFromStringValue<S26StatusNapotnice, XmlValueNumeric>(S26StatusNapotnice.Neznan));
    }

    [Fact]
    public void ControlCode_MatchesOnlyTheForControlAttributes()
    {
        S52VrstaFizioterapevtskeObravnave vrsta;
        // The K-suffixed code exists only on the for-control attribute, so the plain XmlValue
        // lookup fails while the XmlValueForControl lookup finds the member.
        Assert.False("2574K".TryGetGenericEnumAttrFromStringValue<S52VrstaFizioterapevtskeObravnave, XmlValue>(out vrsta));
        Assert.Equal(S52VrstaFizioterapevtskeObravnave.FizioterapevtskaObravnava2574,
            "2574K".GetGenericEnumAttrFromStringValue<S52VrstaFizioterapevtskeObravnave, XmlValueForControl>(S52VrstaFizioterapevtskeObravnave.NiDoloceno));
        // A multi-value attribute matches any of its values, and the control variant's first value
        // is the K form of the same treatment.
        Assert.Equal(S52VrstaFizioterapevtskeObravnave.SpecFTONevrofizioterapijaOdraslih2577,
            "2577P".GetGenericEnumMultiValueAttrFromStringValue<S52VrstaFizioterapevtskeObravnave, XmlMultiValue>());
        Assert.Equal("2577K", S52VrstaFizioterapevtskeObravnave.SpecFTONevrofizioterapijaOdraslih2577.GetGenericEnumMultiValueAttrFirstValue<XmlMultiValueForControl>());
    }

    [Fact]
    public void SincpCodes_GenderBothWays_NullHasNoCdaCode()
    {
        Assert.Equal("FEMALE", S08Spol.Zenski.GetGenericEnumAttrValue<SincpValue>());
        Assert.Equal(S08Spol.Moski, "M".GetGenericEnumAttrFromStringValue<S08Spol, SincpCdaValue>(S08Spol.Null));
        // The Null member has no CDA code, so the reader returns null rather than an empty string.
        Assert.Null(S08Spol.Null.GetGenericEnumAttrValue<SincpCdaValue>());
    }

    [Fact]
    public void ListsExchangedByName_NullMemberWritesNothing()
    {
        Assert.Equal("BeliRecept", S02VrstaListine.BeliRecept.GetValue());
        Assert.Null(S02VrstaListine.Null.GetValue());
        Assert.Equal(S05TipKolicineZdravila.PoDnevih, "PoDnevih".EnumTryParseByStringValue(S05TipKolicineZdravila.Null));
        // Opcija becomes XML boolean text, and Null writes nothing at all.
        Assert.Null(Opcija.Null.ToXmlBool());
        Assert.Equal("false", Opcija.Ne.ToXmlBool());
    }

    [Fact]
    public void XsltHelper_ShowsCodesByTheirDescriptions_UnknownCodeAsItStands()
    {
        var helper = new XsltHelper();
        Assert.Equal("Brez doplačila", helper.ConvertNacinDoplacila("BrezDoplacila"));
        // Frequency combines the count and the unit, except for PoPotrebi, where the count is
        // dropped.
        Assert.Equal("3 x na dan", helper.ConvertFrekvenca("3", "NaDan"));
        Assert.Equal("po potrebi", helper.ConvertFrekvenca("3", "PoPotrebi"));
        // The food text comes back with a leading space; the count and the Ostalo unit add nothing
        // to it.
        Assert.Equal(" pred jedjo", helper.ConvertFrekvencaHrana("1", "Ostalo", "PredJedjo"));
        Assert.Equal("OE", helper.ConvertTipKolicineShort("PoOdmernihEnotah"));
        // An unknown type code is returned unchanged instead of being refused.
        Assert.Equal("Xyz", helper.ConvertTipRecepta("Xyz"));
    }
}
