/*
 * Implements the IOperationsENARv3 operations by exchanging files instead of calling a service
 * directly. Each public operation builds an operation object from its arguments and serializes it
 * with SerializationHelper. It hands the result to the shared FileSystemWatcherHelper, which
 * writes the request file and returns a reference. Operations that need an answer wait on that
 * reference for a reply file, then read it and deserialize it into the reply type; Configure and
 * SetReturnSignature only write. Nested model objects such as Pacient or IHIdentifikacija are
 * serialized to their own strings and embedded in the outer request. When no reply arrives in
 * time, calls whose reply type is exactly Odgovor get an error reply, and all others throw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

using System.Windows.Forms;
using TALRITIX.eHealth.IK.Konfiguracija;
using TALRITIX.eHealth.IK.Model;
using TALRITIX.eHealth.IK.Model.Dokumenti;
using TALRITIX.eHealth.IK.Model.EHealthBase;
using TALRITIX.eHealth.IK.Model.Enum;
using TALRITIX.eHealth.IK.Model.Helpers;
using TALRITIX.eHealth.IK.Model.Napotnice;
using TALRITIX.eHealth.IK.Model.Remote;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Helpers;
using Application = TALRITIX.eHealth.IK.Model.Application;

namespace TALRITIX.eHealth.IK.IKServer
{
   /// <summary>
   /// Holds no state besides the helper, so calls do not depend on each other. Every call runs
   /// synchronously on the caller's thread until the helper's write, and for replying operations
   /// its wait, return.
   /// </summary>
   public class FileWatcherENARV3 :IOperationsENARv3
   {
      /// <summary>
      /// Shared by every operation. The reference returned by WriteRequest is the only link between
      /// a written request and the reply file that WaitForResponse later reports.
      /// </summary>
      private readonly FileSystemWatcherHelper fsWatcherHelper;
      
      public FileWatcherENARV3(Konfiguracija.Konfiguracija settings)
      {
         // The helper receives the whole settings object; this class reads nothing from the
         // settings itself.
         fsWatcherHelper = new FileSystemWatcherHelper(settings);

      }

      /// <summary>
      /// The reference returned by WriteRequest is discarded here, so no reply file is ever matched
      /// or read for requests sent this way.
      /// </summary>
      private void Request(string request)
      {
         // Uporabi se, kadar ne potrebujemo odgovora
         fsWatcherHelper.WriteRequest(request);
      }

      /// <summary>
      /// Most operations use this form; only the reserved-slot queries need the overload that takes
      /// attribute overrides.
      /// </summary>
      private T RequestAndReply<T>(string request) where T : class
      {
         return RequestAndReply<T>(request, null);
      }

      /// <summary>
      /// Works in four steps: write, wait, read, deserialize. WaitForResponse reports through its
      /// return value whether a reply arrived, and through fileReply which file holds it. That
      /// file's contents are then deserialized into T, using the optional overrides.
      /// </summary>
      private T RequestAndReply<T>(string request, XmlAttributeOverridesHelper serializationXmlAttributeOverrides) where T : class
      {
         var reference = fsWatcherHelper.WriteRequest(request);
         string fileReply;
         if (fsWatcherHelper.WaitForResponse(reference, out fileReply))
         {
            return SerializationHelper.Deserialize<T>(fsWatcherHelper.Read(fileReply), serializationXmlAttributeOverrides);
         }
         // RemoteFileTimeout returns object because it builds an Odgovor whatever T is. The cast
         // is reached with a value only when T is exactly Odgovor, because for every other T that
         // method throws first.
         return (T)RemoteFileTimeout<T>();
      }

      /// <summary>
      /// Used by operations whose answer is a value type, here bool or DateTime. The reply file
      /// holds a Reply envelope, and the answer is taken from its Object property.
      /// </summary>
      private T2 RequestAndReply<T, T2>(string request) where T : Reply
                                                       where T2 : struct
      {
         return RequestAndReply<T,T2>(request, null);
      }
      
      private T2 RequestAndReply<T, T2>(string request, XmlAttributeOverridesHelper serializationXmlAttributeOverrides) where T : Reply
                                                  where T2 : struct
      {
         // Apart from what happens after deserializing, this follows the same write, wait and read
         // sequence as the class overload.
         var reference = fsWatcherHelper.WriteRequest(request);
         string fileReply = null;
         if (fsWatcherHelper.WaitForResponse(reference, out fileReply))
         {
            var reply = SerializationHelper.Deserialize<T>(fsWatcherHelper.Read(fileReply), serializationXmlAttributeOverrides);
            // reply.Object must hold a boxed T2. For example, IsFarmacevt expects a boxed bool.
            // Unboxing a different type throws InvalidCastException, and unboxing null throws
            // NullReferenceException.
            return (T2)reply.Object;
         }

         // Unlike the class overload, this one never returns a fallback value, so a missed reply
         // always surfaces as an exception to the caller.
         throw new Exception("Datoteka odgovora ni bila prejeta v predvidenem času.");
      }

      /// <summary>
      /// The comparison is on the exact Type, so only T == Odgovor gets the substitute reply. Any
      /// other T, including a type derived from Odgovor, falls through to the exception at the end.
      /// </summary>
      private static object RemoteFileTimeout<T>() where T : class
      {
         if (typeof(T) == typeof(Odgovor))
         {
            Odgovor o = new Odgovor();
            // The substitute carries Status Napaka and a single message with Sifra
            // RemoteFileTimeout, so callers can recognise a missed reply the same way they read a
            // service error.
            o.Status = S11StatusOperacije.Napaka;
            o.SeznamSporocil =  new Sporocilo[] { new Sporocilo { Sifra = "RemoteFileTimeout", Opis = "Datoteka odgovora ni bila prejeta v predvidenem času." } };
            return o;
         }

         throw new Exception("Datoteka odgovora ni bila prejeta v predvidenem času.");         
      }
      

      #region getters

      /// <summary>
      /// Converts the enum filter into the string values sent in the request, keeping the input
      /// order. Null or empty input yields an empty array, never null. For example, two statuses
      /// give a two-element array, with each element produced by GetValue.
      /// </summary>
      private string[] StatusiArrayToStringArray(S26StatusNapotnice[] statusi)
      {
         List<string> listStatusi = new List<string>();

         if (statusi!=null && statusi.Length >= 1)
         {
            foreach (S26StatusNapotnice status in statusi)
            {
               listStatusi.Add(((Enum)status).GetValue());
            }
         }

         return listStatusi.ToArray();
      }

      #endregion


      #region IOperations Members

      /// <summary>
      /// Sends the certificate's public key, its source as a string, the institution as an embedded
      /// serialized string, and the application marker with version 3. It then inspects the reply
      /// for one special case and returns the reply unchanged in every case.
      /// </summary>
      public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija)
      {
         string request = SerializationHelper.Serialize(
            new Login
               {
                  b64EncodedCertPublicKey = b64EncodedCertPublicKey,
                  virCertifikata = (virCertifikata).GetValue(),
                  institucija = SerializationHelper.Serialize(institucija),
                  application = Application.ENarocanje.GetValue(),
                  applicationVersion = 3
               }
            );
         Odgovor reply = RequestAndReply<Odgovor>(request);
         // Only a failed login carrying exactly one message whose Sifra is AddNewRole triggers the
         // role prompt. A timeout reply has Sifra RemoteFileTimeout, and a reply with two messages
         // fails the length check, so both are simply returned.
         if (reply.Status == S11StatusOperacije.Napaka && reply.SeznamSporocil != null && reply.SeznamSporocil.Length==1 && reply.SeznamSporocil[0].Sifra=="AddNewRole")
         {
            Sporocilo sporocilo = reply.SeznamSporocil[0];
            // The message's Opis becomes the dialog text. The dialog is modal, so Login does not
            // return until the user answers. Choosing No leaves the reply as it is and opens
            // nothing.
            if (MessageBox.Show(sporocilo.Opis, "Nepooblaščen dostop", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
               // The link travels in the message's Id field, not in its Opis.
               string roleLink = sporocilo.Id;
               Uri roleUri;
               
               // Only a non-null absolute URI with an http or https scheme passes. A relative path
               // fails TryCreate with UriKind.Absolute, and a file: URI fails the scheme test, so
               // in both cases nothing is started.
               if (roleLink != null && Uri.TryCreate(roleLink, UriKind.Absolute, out roleUri) && (roleUri.Scheme == Uri.UriSchemeHttps || roleUri.Scheme == Uri.UriSchemeHttp))
               {
                  // Process.Start with a URL hands it to the system's registered handler. The
                  // reply is still returned to the caller afterwards, whatever the user did in the
                  // browser.
                  Process.Start(roleUri.AbsoluteUri);
               }
            }

         }
         
         return reply;
      }

      /// <summary>
      /// Carries only the application marker and version. The result is either the service's
      /// Odgovor or the RemoteFileTimeout substitute, never an exception from a missed reply.
      /// </summary>
      public Odgovor Logout()
      {
         var request = SerializationHelper.Serialize(new Logout { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });
         return RequestAndReply<Odgovor>(request);
      }

      public void Configure(string configuration)
      {
         // The configuration string becomes the request body exactly as given, without an
         // operation wrapper. No reply is awaited, so the caller gets no indication whether it was
         // applied.
         Request(configuration);
      }

      public Institucija VrniInstitucijo()
      {
         var request = SerializationHelper.Serialize(new VrniInstitucijo { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         // Institucija is not Odgovor, so a missed reply throws here rather than yielding an empty
         // institution.
         return RequestAndReply<Institucija>(request);
      }

      public string VrniIdBPI()
      {
         var request = SerializationHelper.Serialize(new VrniIdBPI { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         // The reply file goes through SerializationHelper.Deserialize<string> like any other
         // reply type, and a missed reply throws. VrniId and VrniNaziv below work the same way.
         return RequestAndReply<string>(request);
      }

      public string VrniId()
      {
         var request = SerializationHelper.Serialize(new VrniId { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         return RequestAndReply<string>(request);
      }

      public string VrniNaziv()
      {
         var request = SerializationHelper.Serialize(new VrniNaziv { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         return RequestAndReply<string>(request);
      }

      public bool IsFarmacevt()
      {
         var request = SerializationHelper.Serialize(new IsFarmacevt { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         // Uses the Reply-envelope overload: the bool is unboxed from Reply.Object. A missed reply
         // throws instead of defaulting to false.
         return RequestAndReply<Reply, bool>(request);
      }

      public bool IsSestraAdministrator()
      {
         var request = SerializationHelper.Serialize(new IsSestraAdministrator { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         // Same envelope path as IsFarmacevt, so the same unboxing and exception rules apply.
         return RequestAndReply<Reply, bool>(request);
      }

      public List<string> VrniVloge()
      {
         var request = SerializationHelper.Serialize(new VrniVloge { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         // The roles come back as a deserialized List<string>. A missed reply throws rather than
         // giving an empty list.
         return RequestAndReply<List<string>>(request);
      }

      public S35VirCertifikata VrniVirCertifikata()
      {
         var request = SerializationHelper.Serialize(new VrniVirCertifikataOperation
            {
               application = Application.ENarocanje.GetValue(),
               applicationVersion = 3
            }
         );
         // The source comes back in string form, the same form Login sends through GetValue.
         // EnumHelper.ToEnum turns it back into S35VirCertifikata and is given WindowsStore as its
         // second argument.
         string secureTokenServiceType = RequestAndReply<string>(request);
         return EnumHelper.ToEnum<S35VirCertifikata>(secureTokenServiceType, S35VirCertifikata.WindowsStore);
      }

      public string GetClientCertificatePublicKey()
      {
         var request = SerializationHelper.Serialize(new GetClientCertificatePublicKey { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         // Returns the key as a plain string reply. A missed reply throws.
         return RequestAndReply<string>(request);
      }

      public PodpisOdgovor PodpisNapotnegaDokumenta(string napotniDokumentOpenEhrString, IHIdentifikacija ihIdentifikacija, S51NapotniDokumentTip napotniDokumentTip)
      {
         // Unlike the login and status calls, this request sets no application marker, only
         // applicationVersion. The identification is embedded as its own serialized string.
         var request = SerializationHelper.Serialize(new PodpisNapotniceOperation
            {
               napotniDokumentOpenEhrString = napotniDokumentOpenEhrString,
               napotniDokumentTip = napotniDokumentTip.GetValue(),
               ihIdentifikacija = SerializationHelper.Serialize(ihIdentifikacija),
               applicationVersion = 3
            }
         );

         return RequestAndReply<PodpisOdgovor>(request);
      }

      public VrniProsteBlokTermineV3Odgovor VrniProsteBlokTermine(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti)
      {
         // The two enum arguments are sent as their GetValue strings. The service code
         // sifraStoritve is passed through untouched.
         var request = SerializationHelper.Serialize(new vrniProsteBlokTermineOperation
            {
               regija = regija.GetValue(),
               sifraStoritve = sifraStoritve,
               stopnjaNujnosti = stopnjaNujnosti.GetValue(),
               applicationVersion = 3
            }
         );

         return RequestAndReply<VrniProsteBlokTermineV3Odgovor>(request);
      }

      public PriklicTerminaV3Odgovor PriklicTermina(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, Pacient pacient, string diagnoza, string cas, NullableBoolean zaNavedenimCasom)
      {
         var request = SerializationHelper.Serialize(new priklicTerminaOperation
            {
               sifraInstitucije = sifraInstitucije,
               sifraStoritve = sifraStoritve,
               idNapotnice = idNapotnice,
               nujnost = nujnost.GetValue(),
               zacetniDatum = zacetniDatum,
               pacient = SerializationHelper.Serialize(pacient),
               diagnoza = diagnoza,
               cas = cas,
               zaNavedenimCasom = zaNavedenimCasom==null ? false : zaNavedenimCasom.Vrednost,
               applicationVersion = 3
            }
         );

         return RequestAndReply<PriklicTerminaV3Odgovor>(request);
      }

      public RezervirajTerminV3Odgovor RezervirajTermin(RezerviranTerminV3 rezerviranTermin)
      {
         // The reserved slot is embedded as a nested serialized string. This request sets neither
         // application nor applicationVersion, so those members keep whatever values
         // rezervirajTerminV3Operation starts with.
         var request = SerializationHelper.Serialize(new rezervirajTerminV3Operation
         {
            rezerviranTermin = SerializationHelper.Serialize(rezerviranTermin)
         });

         return RequestAndReply<RezervirajTerminV3Odgovor>(request);
      }

      public Odgovor RazveljaviTermin(RazveljavljenTerminV3 razveljavljenTermin)
      {
         var request = SerializationHelper.Serialize(new razveljaviTerminV3Operation
         {
            razveljavljenTermin = SerializationHelper.Serialize(razveljavljenTermin)
         });

         // The reply type is exactly Odgovor, so a missed reply yields the RemoteFileTimeout error
         // reply instead of an exception.
         return RequestAndReply<Odgovor>(request);
         
      }

      public OddajaPrilogeOdgovor OddajPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov)
      {
         // The attachment bytes are placed on the operation object itself, so they are serialized
         // inside the request file together with the metadata. The file therefore grows with the
         // attachment size.
         var request = SerializationHelper.Serialize(new oddajPrilogoNapotniceOperation
         {
            idNapotnice = idNapotnice,
            priloga = priloga,
            datumNastanka = datumNastanka,
            metadataClassCode = metadataClassCode,
            metadataTypeCode = metadataTypeCode,
            naslov = naslov,
            applicationVersion = 3
         });

         return RequestAndReply<OddajaPrilogeOdgovor>(request);
      }

      public OddajaPrilogeOdgovor PopraviPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov, IHIdentifikacija ihIdentifikacija, string razlogZaSpremembo)
      {
         // Has the same fields as OddajPrilogoNapotnice, plus the embedded identification and the
         // reason for the change. The reply type is shared with the submit call.
         var request = SerializationHelper.Serialize(new popraviPrilogoNapotniceOperation
         {
            idNapotnice = idNapotnice,
            priloga = priloga,
            datumNastanka = datumNastanka,
            metadataClassCode = metadataClassCode,
            metadataTypeCode = metadataTypeCode,
            naslov = naslov,
            ihIdentifikacija = SerializationHelper.Serialize(ihIdentifikacija),
            razlogZaSpremembo = razlogZaSpremembo,
            applicationVersion = 3
         });

         return RequestAndReply<OddajaPrilogeOdgovor>(request);
      }

      public Odgovor BrisiPrilogoNapotnice(string idNapotnice, IHIdentifikacija ihIdentifikacija, string razlogZaBrisanje)
      {
         // No attachment-specific identifier is part of this request, only the referral id, the
         // embedded identification and the reason.
         var request = SerializationHelper.Serialize(new brisiPrilogoNapotniceOperation
         {
            idNapotnice = idNapotnice,
            ihIdentifikacija = SerializationHelper.Serialize(ihIdentifikacija),
            razlogZaBrisanje = razlogZaBrisanje,
            applicationVersion = 3
         });

         return RequestAndReply<Odgovor>(request);
      }

      public VrniPrilogoOdgovor VrniPrilogoNapotnice(string napotnicaId, IHIdentifikacija ihIdentifikacija)
      {
         // Fetches an attachment by referral id. The identification is embedded as a nested
         // serialized string.
         var request = SerializationHelper.Serialize(new vrniPrilogoNapotniceOperation
            {
               ihIdentifikacija = SerializationHelper.Serialize(ihIdentifikacija),
               idNapotnice = napotnicaId,
               applicationVersion = 3
            }
         );

         return RequestAndReply<VrniPrilogoOdgovor>(request);
      }

      public VrniVsePrilogeOdgovor VrniSeznamPrilogNapotnice(string napotnicaId)
      {
         // Only the referral id and the version go into the request.
         var request = SerializationHelper.Serialize(new vrniVsePrilogeNapotniceOperation
            {
               idNapotnice = napotnicaId,
               applicationVersion = 3
            }
         );

         return RequestAndReply<VrniVsePrilogeOdgovor>(request);
      }

      public VizualizacijaOdgovor VizualizacijaNapotnegaDokumenta(string napotniDokumentOpenEhrString, EHealthDocumentBase napotniDokument, S51NapotniDokumentTip napotniDokumentTip, OperacijeNapotnica tipVizualizacije)
      {
         string xmlString = null;
         
         // The structured document is optional. With null, only the openEHR string is sent, and
         // napotniDokument in the request stays null.
         if (napotniDokument != null)
         {
            if (napotniDokument is Napotnica)
            {
               // The cast makes SerializationHelper.Serialize receive Napotnica as its type
               // argument rather than the static type EHealthDocumentBase. The DelovniNalog branch
               // below relies on the same effect.
               xmlString = SerializationHelper.Serialize((napotniDokument as Napotnica));
            }
            else if (napotniDokument is DelovniNalog)
            {
               xmlString = SerializationHelper.Serialize((napotniDokument as DelovniNalog));
            }
            else
            {
               // Any other EHealthDocumentBase subtype stops the call here with an
               // ArgumentException, before any request file is written.
               throw new ArgumentException("Neznan tip napotnega dokumenta.");
            }
         }

         var request = SerializationHelper.Serialize(new vizualizacijaNapotniceOperation
            {
               napotniDokumentOpenEhrString = napotniDokumentOpenEhrString,
               napotniDokument = xmlString,
               napotniDokumentTip = napotniDokumentTip.GetValue(),
               tipVizualizacije = tipVizualizacije.GetValue(),
               applicationVersion = 3
            }
         );

         return RequestAndReply<VizualizacijaOdgovor>(request);
      }

      public PreveriSmerniceZaStoritevOdgovor PreveriSmerniceZaVzs(string sifraStoritve)
      {
         // Only the service code and the version are sent.
         var request = SerializationHelper.Serialize(new preveriSmerniceZaStoritevOperation
         {
            sifraStoritve = sifraStoritve,
            applicationVersion = 3
         });

         return RequestAndReply<PreveriSmerniceZaStoritevOdgovor>(request);
      }

      public void SetReturnSignature(bool vrniPodpis)
      {
         // Goes through Request, so nothing is awaited. The operation carries only vrniPodpis,
         // with no application or version members set.
         var request = SerializationHelper.Serialize(new SetReturnSignature { vrniPodpis = vrniPodpis });
         Request(request);
      }

      public Odgovor PingIKServer()
      {
         // PingIKServer and Ping send different operation types. Both return Odgovor, so a missing
         // reply produces the RemoteFileTimeout error reply rather than an exception, and a caller
         // can check reachability without a try block.
         var request = SerializationHelper.Serialize(new pingIKServer { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });
         
         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor Ping()
      {
         var request = SerializationHelper.Serialize(new ping { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         return RequestAndReply<Odgovor>(request);
      }

      public DateTime GetTokenExpirationDate()
      {
         var request = SerializationHelper.Serialize(new GetTokenExpirationDate { application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         // The expiry comes back boxed in Reply.Object and is unboxed to DateTime. A missed reply
         // throws rather than returning a default date.
         return RequestAndReply<Reply, DateTime>(request);
      }

      public bool HasInstitutionAuthorization(string idBPI)
      {
         // The idBPI argument is sent together with the application marker. The answer is a boxed
         // bool in the Reply envelope.
         var request = SerializationHelper.Serialize(new HasInstitutionAuthorization() { idBPI = idBPI, application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         return RequestAndReply<Reply, bool>(request);
      }

      public bool IsAuthorized(string permission)
      {
         // The permission string is sent as given, and the answer is unboxed from the Reply
         // envelope like HasInstitutionAuthorization.
         var request = SerializationHelper.Serialize(new IsAuthorized() { permission = permission, application = Application.ENarocanje.GetValue(), applicationVersion = 3 });

         return RequestAndReply<Reply, bool>(request);
      }

      public VrniStatusPrijaveOdgovor VrniStatusPrijave()
      {
         var request = SerializationHelper.Serialize(new VrniStatusPrijaveOperation
            {
               application = Application.ENarocanje.GetValue(),
               applicationVersion = 3
            }
         );

         // The reply type is not exactly Odgovor, so a missed reply throws here.
         return RequestAndReply<VrniStatusPrijaveOdgovor>(request);
      }

      public VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde)
      {
         // The caller's margin in seconds is sent unchanged under the name bufferSeconds. This
         // class does no check on it, so zero or negative values are written as they are.
         var request = SerializationHelper.Serialize(new ZagotoviSamlZetonOperation
            {
               bufferSeconds = varnostnaRezervaSekunde,
               application = Application.ENarocanje.GetValue(),
               applicationVersion = 3
            });

         return RequestAndReply<VrniStatusPrijaveSamlZetonOdgovor>(request);
      }

      public VrniNapotnicoPdfOdgovor VrniNapotnicoPdf(string napotnicaId, string pacientZZZSId)
      {
         // Both identifiers are sent as given, and the PDF arrives as a deserialized
         // VrniNapotnicoPdfOdgovor.
         var request = SerializationHelper.Serialize(new VrniNapotnicoPdfOperation
            {
               napotnicaId = napotnicaId,
               pacientZZZSId = pacientZZZSId,
               applicationVersion = 3
            }
         );
         
         return RequestAndReply<VrniNapotnicoPdfOdgovor>(request);
      }

      public Odgovor PopraviVeljavnostNapotnice(string napotnicaId, string pacientZZZSId, int veljavnost)
      {
         // veljavnost is sent as given, with no range check in this class. Zero or negative values
         // reach the other side unchanged.
         var request = SerializationHelper.Serialize(new PopraviVeljavnostNapotniceOperation
         {
            napotnicaId = napotnicaId,
            pacientZZZSId = pacientZZZSId,
            veljavnost = veljavnost,
            applicationVersion = 3
         });
            
         return RequestAndReply<Odgovor>(request);
      }


      public Odgovor OddajCezmejniTermin(CezmejniTermin cezmejniTermin)
      {
         // The cross-border slot is embedded as a nested serialized string, with only the version
         // beside it.
         var request = SerializationHelper.Serialize(new OddajCezmejniTerminOperation
         {
            cezmejniTermin = SerializationHelper.Serialize(cezmejniTermin),
            applicationVersion = 3
         });

         return RequestAndReply<Odgovor>(request);
      }

      public VrniCasovnicoNapotniceOdgovor VrniCasovnicoNapotnice(string napotnicaId, string pacientZZZSId)
      {
         // Same identifier pair as VrniNapotnicoPdf, with a different operation and reply type.
         var request = SerializationHelper.Serialize(new VrniCasovnicoNapotniceOperation
         {
            napotnicaId = napotnicaId,
            pacientZZZSId = pacientZZZSId,
            applicationVersion = 3
         });

         return RequestAndReply<VrniCasovnicoNapotniceOdgovor>(request);
      }

      public string queryReferralById(string referralId, string patientInsuranceId)
      {
         var request = SerializationHelper.Serialize(new queryReferralByIdOperation
            {
               referralId = referralId,
               patientInsuranceId = patientInsuranceId,
               applicationVersion = 3
            }
         );

         // Returns the reply as a deserialized string, not as a typed reply object, so the caller
         // handles its content.
         return RequestAndReply<string>(request);
      }

      public PridobiNoviIdNapotniceV3Odgovor PridobiNoviIdNapotnice(string napotnicaId)
      {
         // Only the current referral id and the version are sent.
         var request = SerializationHelper.Serialize(new PridobiNoviIdNapotniceOperation
            {
               napotnicaId = napotnicaId,
               applicationVersion = 3
            }
         );

         return RequestAndReply<PridobiNoviIdNapotniceV3Odgovor>(request);
      }

      public VrniNapotnicoV3Odgovor VrniNapotnico(string napotnicaId, string pacientZzzsId, bool vrniPodpis)
      {
         // vrniPodpis travels in the request itself here, separate from any value set through
         // SetReturnSignature.
         var request = SerializationHelper.Serialize(new VrniNapotnicoV3Operation
            {
               napotnicaId = napotnicaId,
               pacientZzzsId = pacientZzzsId,
               vrniPodpis = vrniPodpis,
               applicationVersion = 3
            }
         );

         return RequestAndReply<VrniNapotnicoV3Odgovor>(request);
      }

      public VrniSeznamNapotnicV3Odgovor VrniSeznamNapotnic(string pacientZzzsId, string zdravnikId, NullableDateTime datumOd, NullableDateTime datumDo, S26StatusNapotnice[] statusi)
      {
         // The status filter is flattened before the request is built, so null statuses become an
         // empty string array. The two date bounds are embedded as their own serialized strings.
         var statusiArray = StatusiArrayToStringArray(statusi);
         var request = SerializationHelper.Serialize(new VrniSeznamNapotnicV3Operation
         {
            pacientZzzsId = pacientZzzsId,
            zdravnikId = zdravnikId,
            datumOd = SerializationHelper.Serialize(datumOd),
            datumDo = SerializationHelper.Serialize(datumDo),
            statusi = statusiArray,
            applicationVersion = 3
         });

         return RequestAndReply<VrniSeznamNapotnicV3Odgovor>(request);
      }

      public Odgovor PopraviStopnjoNujnostiNapotnice(string napotnicaId, string pacientZzzsId, S22StopnjaNujnosti novaStopnjaNujnosti, string razlogZaSprememboStopnjeNujnosti)
      {
         // The new urgency is sent as its GetValue string, together with the free-text reason for
         // the change.
         var request = SerializationHelper.Serialize(new PopraviStopnjoNujnostiNapotniceOperation
         {
            napotnicaId = napotnicaId,
            pacientZzzsId = pacientZzzsId,
            novaStopnjaNujnosti = novaStopnjaNujnosti.GetValue(),
            razlogZaSprememboStopnjeNujnosti = razlogZaSprememboStopnjeNujnosti,
            applicationVersion = 3
         });

         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor SprejemPacienta(string idNapotnice, string idTermina, Izvajalec izvajalec, DateTime datumSprejema)
      {
         // The performer is embedded as a nested serialized string, while the admission date is
         // set directly on the operation.
         var request = SerializationHelper.Serialize(new SprejemPacientaV3Operation
         {
            idNapotnice = idNapotnice,
            idTermina = idTermina,
            izvajalec = SerializationHelper.Serialize(izvajalec),
            datumSprejema = datumSprejema,
            applicationVersion = 3
         });

         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor RazveljaviSprejemPacienta(string idNapotnice, string idTermina, string razveljavitelj)
      {
         // Mirrors RazveljaviIzvedboTermina below, with the same three strings but a different
         // operation type.
         var request = SerializationHelper.Serialize(new RazveljaviSprejemPacientaV3Operation
         {
            idNapotnice = idNapotnice,
            idTermina = idTermina,
            razveljavitelj = razveljavitelj,
            applicationVersion = 3
         });

         return RequestAndReply<Odgovor>(request);
      }

      public TerminIzvedenOdgovor TerminIzveden(string idNapotnice, string idTermina, string izvajalecId, DateTime datumIzvedbe, string vzs, NullableDateTime datumNaslKontrolnegaPregleda, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja)
      {
         // Of the two date arguments, only datumNaslKontrolnegaPregleda is nullable, and it is
         // embedded as its own serialized string. datumIzvedbe is set directly.
         var request = SerializationHelper.Serialize(new TerminIzvedenV3Operation
         {
            idNapotnice = idNapotnice,
            idTermina = idTermina,
            izvajalecId = izvajalecId,
            datumIzvedbe = datumIzvedbe,
            vzs = vzs,
            datumNaslKontrolnegaPregleda = SerializationHelper.Serialize(datumNaslKontrolnegaPregleda),
            brezNaslKontrolnegaPregleda = brezNaslKontrolnegaPregleda,
            zacetekZdravljenja = zacetekZdravljenja,
            applicationVersion = 3
         });

         return RequestAndReply<TerminIzvedenOdgovor>(request);
      }

      public Odgovor RazveljaviIzvedboTermina(string idNapotnice, string idTermina, string razveljavitelj)
      {
         var request = SerializationHelper.Serialize(new RazveljaviIzvedboTerminaV3Operation
         {
            idNapotnice = idNapotnice,
            idTermina = idTermina,
            razveljavitelj = razveljavitelj,
            applicationVersion = 3
         });

         // The reply type is exactly Odgovor, so a missed reply yields the RemoteFileTimeout error
         // reply.
         return RequestAndReply<Odgovor>(request);
      }

      public VrniRezerviranTerminV3Odgovor VrniRezerviranTermin(string pacientZzzsId, string idTermina)
      {
         var request = SerializationHelper.Serialize(new VrniRezerviranTerminV3Operation
         {
            pacientZzzsId = pacientZzzsId,
            idTermina = idTermina,
            applicationVersion = 3
         });

         // This call and VrniRezerviraneTerminePacienta deserialize their replies with the
         // overrides from DetajliTerminaV3. Every other reply in this class is read without
         // overrides.
         return RequestAndReply<VrniRezerviranTerminV3Odgovor>(request, DetajliTerminaV3.GetSerializationXmlAttributeOverrides());
      }
      
      public VrniRezerviraneTerminePacientaV3Odgovor VrniRezerviraneTerminePacienta(string pacientZZZSId, string vzs, string idNapotnice, S46RezerviranTerminStatus statusTermina, NullableDateTime datumOd, NullableDateTime datumDo)
      {
         // The status is sent as its GetValue string, and both date bounds are embedded as nested
         // serialized strings.
         var request = SerializationHelper.Serialize(new VrniRezerviraneTerminePacientaV3Operation
         {
            pacientZzzsId = pacientZZZSId,
            vzs = vzs,
            idNapotnice = idNapotnice,
            statusTermina = statusTermina.GetValue(),
            datumOd = SerializationHelper.Serialize(datumOd),
            datumDo = SerializationHelper.Serialize(datumDo),
            applicationVersion = 3
         });

         return RequestAndReply<VrniRezerviraneTerminePacientaV3Odgovor>(request, DetajliTerminaV3.GetSerializationXmlAttributeOverrides());
      }

      public VrniRezerviranTerminPdfOdgovor VrniRezerviranTerminPdf(string rezerviranTerminId, S47PdfStranVelikost pdfStranVelikost)
      {
         var request = SerializationHelper.Serialize(new VrniRezerviranTerminPdfOperation
         {
            rezerviranTerminId = rezerviranTerminId,
            pdfStranVelikostXml = pdfStranVelikost.GetValue(),
            applicationVersion = 3
         });

         return RequestAndReply<VrniRezerviranTerminPdfOdgovor>(request);
      }

      public Odgovor RazveljaviTermine(RazveljavljenTerminV3[] razveljavljeniTermini)
      {
         var request = SerializationHelper.Serialize(new RazveljaviTermineOperation
         {
            razveljavljeniTermini = SerializationHelper.Serialize<RazveljavljenTerminV3[]>(razveljavljeniTermini),
            applicationVersion = 3
         });

         return RequestAndReply<Odgovor>(request);         
      }

      public Odgovor UstvariTermine(RezerviranTerminV3[] rezerviraniTermini, string zdravnikBpi)
      {
         // The whole array is embedded as one nested serialized string, and the physician's id
         // travels beside it.
         var request = SerializationHelper.Serialize(new UstvariTermineOperation
         {
            rezerviraniTermini = SerializationHelper.Serialize(rezerviraniTermini),
            zdravnikBpi = zdravnikBpi,
            applicationVersion = 3
         });

         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor SpremeniTermine(SpremenjenTerminV3[] spremenjeniTermini)
      {
         var request = SerializationHelper.Serialize(new SpremeniTermineOperation
         {
            spremenjeniTermini = SerializationHelper.Serialize(spremenjeniTermini, SpremenjenTerminV3.GetSerializationXmlAttributeOverrides()),
            applicationVersion = 3
         });

         return RequestAndReply<Odgovor>(request);
      }

      public OddajaNapotnegaDokumentaV3Odgovor OddajNovNapotniDokument(string id, string razlogZaDuplikat, string smernicaId, string adminSestraBpi, string napotniDokumentPapirniId, string napotniDokumentXml,
                                                                       string podpis, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, NullableBoolean starostPacientaPotrjena,
                                                                       S51NapotniDokumentTip napotniDokumentTip, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta)
      {
         // The eleven arguments map onto renamed members: id becomes idNapotnice, the paper id
         // becomes papirniIdNapotnice, and the document becomes napotnicaXml. The two nullable
         // values are embedded as their own serialized strings.
         var request = SerializationHelper.Serialize(new OddajNovoNapotnicoOperation
         {
            idNapotnice = id,
            razlogZaDuplikat = razlogZaDuplikat,
            smernicaID = smernicaId,
            adminSestraBPI = adminSestraBpi,
            papirniIdNapotnice = napotniDokumentPapirniId,
            napotnicaXml = napotniDokumentXml,
            podpis = podpis,
            trajnaNapotnicaKronicnoStanje = trajnaNapotnicaKronicnoStanje.GetValue(),
            starostPacientaPotrjena = SerializationHelper.Serialize(starostPacientaPotrjena),
            napotniDokumentTip = napotniDokumentTip.GetValue(),
            datumPrejemaPapirnegaNapotnegaDokumenta = SerializationHelper.Serialize(datumPrejemaPapirnegaNapotnegaDokumenta),
            applicationVersion = 3
         });

         return RequestAndReply<OddajaNapotnegaDokumentaV3Odgovor>(request);
      }
      
      public OddajaNapotnegaDokumentaV3Odgovor OddajRazveljavitevNapotnegaDokumenta(string id, string razveljavitelj, S36RazlogRazveljavitveNapotnice razlogSifra, string razlogOpis, string napotniDokumentXml, string podpis, S51NapotniDokumentTip napotniDokumentTip)
      {
         // razlogSifra and napotniDokumentTip are sent as their GetValue strings, and the
         // free-text reason goes beside the code.
         var request = SerializationHelper.Serialize(new OddajRazveljavitevNapotniceOperation
         {
            idNapotnice = id,
            razveljavitelj = razveljavitelj,
            razlogSifra = razlogSifra.GetValue(),
            razlogOpis = razlogOpis,
            napotnicaXml = napotniDokumentXml,
            podpis = podpis,
            napotniDokumentTip = napotniDokumentTip.GetValue(),
            applicationVersion = 3
         });

         return RequestAndReply<OddajaNapotnegaDokumentaV3Odgovor>(request);
      }

      public OddajaNapotnegaDokumentaV3Odgovor OddajPopravekNapotnegaDokumenta(string id, string razlogZaDuplikat, string smerincaId, string adminSestraBpi, string napotniDokumentPapirniId, string razlog, string napotniDokumentXml, string podpis, S45KronicnoStanje trajnaNapotnicaKronicnoStanje, S51NapotniDokumentTip napotniDokumentTip, string razlogZaSprememboStopnjeNujnosti, NullableDateTime datumPrejemaPapirnegaNapotnegaDokumenta)
      {
         // Mirrors OddajNovNapotniDokument, but adds razlog and razlogZaSprememboStopnjeNujnosti
         // and sends no starostPacientaPotrjena. The parameter smerincaId fills smernicaID.
         var request = SerializationHelper.Serialize(new OddajPopravekNapotniceOperation
         {
            idNapotnice = id,
            razlogZaDuplikat = razlogZaDuplikat,
            smernicaID = smerincaId,
            adminSestraBPI = adminSestraBpi,
            papirniIdNapotnice = napotniDokumentPapirniId,
            razlog = razlog,
            napotnicaXml = napotniDokumentXml,
            podpis = podpis,
            trajnaNapotnicaKronicnoStanje = trajnaNapotnicaKronicnoStanje.GetValue(),            
            napotniDokumentTip = napotniDokumentTip.GetValue(),
            razlogZaSprememboStopnjeNujnosti = razlogZaSprememboStopnjeNujnosti,
            datumPrejemaPapirnegaNapotnegaDokumenta = SerializationHelper.Serialize(datumPrejemaPapirnegaNapotnegaDokumenta),
            applicationVersion = 3
         });

         return RequestAndReply<OddajaNapotnegaDokumentaV3Odgovor>(request);
      }

      public VrniSpremembeNaNapotniciV3Odgovor VrniSpremembeNaNapotnici(string pacientZZZSId, string idNapotnice, S42TipOpravila tipNaloge, NullableDateTime datumOd, NullableDateTime datumDo)
      {
         // The task type is sent as its GetValue string, and the date bounds are embedded as
         // nested serialized strings.
         var request = SerializationHelper.Serialize(new VrniSpremembeNaNapotniciOperation
         {
            pacientZZZSId = pacientZZZSId,
            idNapotnice = idNapotnice,
            tipNaloge = tipNaloge.GetValue(),
            datumOd = SerializationHelper.Serialize(datumOd),
            datumDo = SerializationHelper.Serialize(datumDo),
            applicationVersion = 3
         });

         return RequestAndReply<VrniSpremembeNaNapotniciV3Odgovor>(request);
      }

      public NovoOpraviloV3Odgovor NovoOpravilo(string napotnicaId, string pacientZzzsId, S42TipOpravila opraviloTip, string opraviloOpis, string posiljateljEmail, NullableBoolean zdravnikSpecialist)
      {
         // zdravnikSpecialist is a NullableBoolean and is embedded as a serialized string rather
         // than collapsed to a bool as in PriklicTermina.
         var request = SerializationHelper.Serialize(new NovoOpraviloV3Operation
         {
            napotnicaId = napotnicaId,
            pacientZzzsId = pacientZzzsId,
            opraviloTip = opraviloTip.GetValue(),
            opraviloOpis = opraviloOpis,
            posiljateljEmail = posiljateljEmail,
            zdravnikSpecialist = SerializationHelper.Serialize(zdravnikSpecialist),
            applicationVersion = 3
         });

         return RequestAndReply<NovoOpraviloV3Odgovor>(request);
      }

      public Odgovor ZakljuciOpravilo(string opraviloId)
      {
         var request = SerializationHelper.Serialize(new ZakljuciOpraviloV3Operation
         {
            opraviloId = opraviloId,
            applicationVersion = 3
         });

         // The reply type is exactly Odgovor, so a missed reply yields the RemoteFileTimeout error
         // reply.
         return RequestAndReply<Odgovor>(request);
      }

      public VrniSeznamOpravilV3Odgovor VrniSeznamOpravil(string napotnicaId, S42TipOpravila opraviloTip, S44StatusOpravila opraviloStatus, NullableDateTime datumOd, NullableDateTime datumDo, string opraviloId, NullableBoolean zdravnikSpecialist)
      {
         // Both enum filters are always sent as GetValue strings, while the dates and
         // zdravnikSpecialist are embedded as nested serialized strings.
         var request = SerializationHelper.Serialize(new VrniSeznamOpravilV3Operation
         {
            napotnicaId = napotnicaId,
            opraviloTip = opraviloTip.GetValue(),
            opraviloStatus = opraviloStatus.GetValue(),
            datumOd = SerializationHelper.Serialize(datumOd),
            datumDo = SerializationHelper.Serialize(datumDo),
            opraviloId = opraviloId,
            zdravnikSpecialist = SerializationHelper.Serialize(zdravnikSpecialist),
            applicationVersion = 3
         });

         return RequestAndReply<VrniSeznamOpravilV3Odgovor>(request);
      }

      public Odgovor NovoOpraviloSporocilo(string opraviloId, string sporocilo)
      {
         var request = SerializationHelper.Serialize(new NovoOpraviloSporociloV3Operation
         {
            opraviloId = opraviloId,
            sporocilo = sporocilo,
            applicationVersion = 3
         });

         // The message text is sent as given, beside the task id.
         return RequestAndReply<Odgovor>(request);
      }

      public VrniSeznamTerminovZaAvtomatskiZakljucekOdgovor VrniSeznamTerminovZaAvtomatskiZakljucek()
      {
         // Carries nothing but the version, so the answer depends only on the other side's state.
         var request = SerializationHelper.Serialize(new VrniSeznamTerminovZaAvtomatskiZakljucekOperation
         {
            applicationVersion = 3
         });

         return RequestAndReply<VrniSeznamTerminovZaAvtomatskiZakljucekOdgovor>(request);
      }

      public VrniSeznamTerminovKandidatovZaPrenarocanjeOdgovor VrniSeznamTerminovKandidatovZaPrenarocanje(string vzs, string terminId)
      {
         // The service code and slot id are both sent as given.
         var request = SerializationHelper.Serialize(new VrniSeznamTerminovKandidatovZaPrenarocanjeOperation
         {
            vzs = vzs,
            terminId = terminId,
            applicationVersion = 3
         });

         return RequestAndReply<VrniSeznamTerminovKandidatovZaPrenarocanjeOdgovor>(request);
      }

      public PrekinitevNapotniceOdgovor PrekinitevNapotniceOpozorila(string napotnicaId, string terminId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija)
      {
         var request = SerializationHelper.Serialize(new PrekinitevNapotniceOpozorilaOperation
         {
            napotnicaId = napotnicaId,
            terminId = terminId,
            prekinitevNapotniceAkcija = prekinitevNapotniceAkcija.GetValue(),
            applicationVersion = 3
         });

         return RequestAndReply<PrekinitevNapotniceOdgovor>(request);
      }

      public PrekinitevNapotniceOdgovor PrekinitevNapotnice(string napotnicaId)
      {
         var request = SerializationHelper.Serialize(new PrekinitevNapotniceOperation
         {
            napotnicaId = napotnicaId,
            applicationVersion = 3
         });

         // Shares its reply type with PrekinitevNapotniceOpozorila but sends only the referral id,
         // with no slot or action.
         return RequestAndReply<PrekinitevNapotniceOdgovor>(request);
      }

      #endregion
   }
}
