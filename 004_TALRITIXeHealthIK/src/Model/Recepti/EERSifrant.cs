using System;
using System.Xml.Serialization;

namespace TALRITIX.eHealth.IK.Model.Recepti
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.mz.gov.si/eprescription/codelist")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.mz.gov.si/eprescription/codelist", IsNullable = false)]
    public class EERSifrant
    {

        private System.DateTime datumZadnjeSpremembeField;

        private SifrantPodatki sifrantPodatkiField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime DatumZadnjeSpremembe
        {
            get
            {
                return this.datumZadnjeSpremembeField;
            }
            set
            {
                this.datumZadnjeSpremembeField = value;
            }
        }

        public SifrantPodatki SifrantPodatki
        {
            get
            {
                return this.sifrantPodatkiField;
            }
            set
            {
                this.sifrantPodatkiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.mz.gov.si/eprescription/codelist")]
    public class SifrantPodatki
    {

        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("DummySifrant", typeof(object))]
        [System.Xml.Serialization.XmlElementAttribute("StandardniMagistralniPripravki", typeof(StandardniMagistralniPripravki))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.mz.gov.si/eprescription/codelist")]
    public class StandardniMagistralniPripravki
    {

        private StandardniMagistralniPripravkiMag[] itemsField;

        [System.Xml.Serialization.XmlElementAttribute("Mag")]
        public StandardniMagistralniPripravkiMag[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.mz.gov.si/eprescription/codelist")]
    public class StandardniMagistralniPripravkiMag
    {

        private StandardniMagistralniPripravkiMagSestavina[] sestavineField;

        private string navodiloFarmacevtuField;

        private string navodiloPacientuField;

        private string idField;

        private string nameField;

        [System.Xml.Serialization.XmlArrayItemAttribute("Sestavina", IsNullable = false)]
        public StandardniMagistralniPripravkiMagSestavina[] Sestavine
        {
            get
            {
                return this.sestavineField;
            }
            set
            {
                this.sestavineField = value;
            }
        }

        public string NavodiloFarmacevtu
        {
            get
            {
                return this.navodiloFarmacevtuField;
            }
            set
            {
                this.navodiloFarmacevtuField = value;
            }
        }

        public string NavodiloPacientu
        {
            get
            {
                return this.navodiloPacientuField;
            }
            set
            {
                this.navodiloPacientuField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.mz.gov.si/eprescription/codelist")]
    public class StandardniMagistralniPripravkiMagSestavina
    {

        private string idField;

        private string imeField;

        private string adField;

        private string kolicinaField;

        private string enotaField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ime
        {
            get
            {
                return this.imeField;
            }
            set
            {
                this.imeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ad
        {
            get
            {
                return this.adField;
            }
            set
            {
                this.adField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Kolicina
        {
            get
            {
                return this.kolicinaField;
            }
            set
            {
                this.kolicinaField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Enota
        {
            get
            {
                return this.enotaField;
            }
            set
            {
                this.enotaField = value;
            }
        }
    }

}
