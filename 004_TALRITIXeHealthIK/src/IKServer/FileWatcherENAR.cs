/*
 * Carries each ordering-service call to a remote side as XML request files, through one
 * FileSystemWatcherHelper that all methods share. Each public method fills an operation object,
 * serializes it, and passes it to Request (send only) or one of the RequestAndReply overloads.
 * Those overloads wait for the reply file and deserialize it. They differ on a missed reply: when
 * the reply type is exactly Odgovor a synthetic error reply is returned, and every other reply
 * type, including value-type payloads, raises an exception. Nested model objects are serialized
 * into XML strings of their own before being embedded, and enum arguments travel as their GetValue
 * codes.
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
using TALRITIX.eHealth.IK.Model.External.Messages;
using TALRITIX.eHealth.IK.Model.Napotnice.Dokumenti;
using TALRITIX.eHealth.IK.Helpers;
using Application = TALRITIX.eHealth.IK.Model.Application;

namespace TALRITIX.eHealth.IK.IKServer
{
   /// <summary>
   /// Remote mode of versions 1 and 2 of the ordering service (as FileWatcherENARV3 for version 3):
   /// each operation builds an operation object and serializes it to XML. It then writes the
   /// request through the helper and,
   /// for most calls, waits for and deserializes the matching reply file. Nearly every request
   /// carries applicationVersion 2, and many also carry the ENarocanje application tag.
   /// </summary>
   public class FileWatcherENAR : IOperationsENAR
   {
      /// <summary>
      /// The one helper through which this instance writes every request and waits for and reads
      /// every reply file; the constructor builds it once.
      /// </summary>
      private readonly FileSystemWatcherHelper fsWatcherHelper;
      
      /// <summary>
      /// Only builds the helper from the settings and sends nothing, so the remote side hears from
      /// this object first through Configure or another operation.
      /// </summary>
      public FileWatcherENAR(Konfiguracija.Konfiguracija settings)
      {
         fsWatcherHelper = new FileSystemWatcherHelper(settings);

      }

      /// <summary>
      /// Used by Configure and SetReturnSignature. The reference returned by WriteRequest is
      /// dropped, so neither a timeout nor a remote error reaches the caller.
      /// </summary>
      private void Request(string request)
      {
         // Uporabi se, kadar ne potrebujemo odgovora
         fsWatcherHelper.WriteRequest(request);
      }

      /// <summary>
      /// Shorthand for the overload below with no XML attribute overrides; every reference-type
      /// reply in this class goes through this form.
      /// </summary>
      private T RequestAndReply<T>(string request) where T : class
      {
         return RequestAndReply<T>(request, null);
      }

      /// <summary>
      /// Round trip for reference-type replies. WriteRequest returns a reference, WaitForResponse
      /// uses it to find the reply file name, and that file's text is deserialized into T, with the
      /// optional attribute overrides. Waiting needs the reference from the write, so the two steps
      /// cannot be swapped.
      /// </summary>
      private T RequestAndReply<T>(string request, XmlAttributeOverridesHelper serializationXmlAttributeOverrides) where T : class
      {
         var reference = fsWatcherHelper.WriteRequest(request);
         string fileReply;
         // A missed reply does not throw here; what the caller gets depends on T in
         // RemoteFileTimeout.
         if (fsWatcherHelper.WaitForResponse(reference, out fileReply))
         {
            // The reply file is read in full before deserialization, so a malformed reply surfaces
            // as a deserialization error rather than a timeout.
            return SerializationHelper.Deserialize<T>(fsWatcherHelper.Read(fileReply), serializationXmlAttributeOverrides);
         }
         // RemoteFileTimeout returns object, hence the cast. It only returns for T of exactly
         // Odgovor, so the cast always sees that type.
         return (T)RemoteFileTimeout<T>();
      }

      /// <summary>
      /// Variant for replies whose payload is a value type. The file is read as a Reply wrapper and
      /// its Object is returned as T2, for example bool for IsFarmacevt or DateTime for
      /// GetTokenExpirationDate.
      /// </summary>
      private T2 RequestAndReply<T, T2>(string request) where T : Reply
                                                       where T2 : struct
      {
         return RequestAndReply<T,T2>(request, null);
      }
      
      private T2 RequestAndReply<T, T2>(string request, XmlAttributeOverridesHelper serializationXmlAttributeOverrides) where T : Reply
                                                  where T2 : struct
      {
         // Same write-then-wait order as the reference-type overload, since the reference ties
         // this request to its reply file.
         var reference = fsWatcherHelper.WriteRequest(request);
         string fileReply = null;
         if (fsWatcherHelper.WaitForResponse(reference, out fileReply))
         {
            var reply = SerializationHelper.Deserialize<T>(fsWatcherHelper.Read(fileReply), serializationXmlAttributeOverrides);
            // Unboxing cast: it works only if Object holds exactly a T2. A null Object or a
            // different boxed type makes it throw.
            return (T2)reply.Object;
         }

         // There is no error reply to fall back on for a struct payload, so a missed reply here is
         // always an exception.
         throw new Exception("Datoteka odgovora ni bila prejeta v predvidenem času.");
      }

      /// <summary>
      /// Decides what a missed reply becomes, using an exact type comparison. For T of Odgovor a
      /// new error reply is built. Any other T, even another reply class, gets an exception with
      /// the same timeout text.
      /// </summary>
      private static object RemoteFileTimeout<T>() where T : class
      {
         if (typeof(T) == typeof(Odgovor))
         {
            Odgovor o = new Odgovor();
            // Status Napaka lets callers that already check Odgovor.Status treat the timeout like
            // any remote error, for example in Logout or RazveljaviTermin.
            o.Status = S11StatusOperacije.Napaka;
            // A single message with code RemoteFileTimeout tells this case apart from errors sent
            // by the remote side.
            o.SeznamSporocil =  new Sporocilo[] { new Sporocilo { Sifra = "RemoteFileTimeout", Opis = "Datoteka odgovora ni bila prejeta v predvidenem času." } };
            return o;
         }

         throw new Exception("Datoteka odgovora ni bila prejeta v predvidenem času.");         
      }
      

      #region getters

      /// <summary>
      /// Converts each status to its GetValue code and keeps the array order; for example, two
      /// statuses give a two-element string array.
      /// </summary>
      private string[] StatusiArrayToStringArray(S26StatusNapotnice[] statusi)
      {
         List<string> listStatusi = new List<string>();

         // A null or empty input skips the loop, so the result is an empty array and never null.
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



      /// <summary>
      /// Sends the configuration text exactly as given. It is not wrapped in an operation object,
      /// gets no application tag, and nothing waits for an answer.
      /// </summary>
      public void Configure(string configuration)
      {
         Request(configuration);
      }

      public Odgovor Login(string b64EncodedCertPublicKey, S35VirCertifikata virCertifikata, Institucija institucija)
      {
         // The certificate source goes as its GetValue code, and the institution as a separately
         // serialized XML string inside the login request.
         string request = SerializationHelper.Serialize(
            new Login
               {
                  b64EncodedCertPublicKey = b64EncodedCertPublicKey,
                  virCertifikata = (virCertifikata).GetValue(),
                  institucija = SerializationHelper.Serialize(institucija),
                  application = Application.ENarocanje.GetValue(),
                  applicationVersion = 2
               }
            );
         // The return type is Odgovor, so a missed reply comes back as the RemoteFileTimeout error
         // instead of throwing.
         Odgovor reply = RequestAndReply<Odgovor>(request);
         // Handles only an error reply whose single message has code AddNewRole. Any other error,
         // or AddNewRole alongside further messages, skips this block.
         if (reply.Status == S11StatusOperacije.Napaka && reply.SeznamSporocil != null && reply.SeznamSporocil.Length==1 && reply.SeznamSporocil[0].Sifra=="AddNewRole")
         {
            Sporocilo sporocilo = reply.SeznamSporocil[0];
            // Blocks on a modal Yes/No box showing the message description; on No nothing more
            // happens.
            if (MessageBox.Show(sporocilo.Opis, "Nepooblaščen dostop", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
               // The message's Id is taken as the link to open.
               string roleLink = sporocilo.Id;
               Uri roleUri;
               
               // Opens the link only if it is non-null, parses as an absolute URI and uses http or
               // https; a relative path or any other scheme is skipped without notice.
               if (roleLink != null && Uri.TryCreate(roleLink, UriKind.Absolute, out roleUri) && (roleUri.Scheme == Uri.UriSchemeHttps || roleUri.Scheme == Uri.UriSchemeHttp))
               {
                  // Process.Start with a URL hands it to the shell's default handler for that
                  // scheme.
                  Process.Start(roleUri.AbsoluteUri);
               }
            }

         }
         
         // Returned unchanged in every branch, so the caller still sees the AddNewRole error after
         // the link was opened.
         return reply;
      }

      /// <summary>
      /// T is Odgovor here, so a missed reply yields an error reply rather than an exception.
      /// </summary>
      public Odgovor Logout()
      {
         var request = SerializationHelper.Serialize(new Logout { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });
         return RequestAndReply<Odgovor>(request);
      }

      public PodpisOdgovor PodpisNapotnice(string napotnica, IHIdentifikacija ihIdentifikacija)
      {
         // The identification is nested as its own serialized XML string, and the referral text
         // goes in as given.
         var request = SerializationHelper.Serialize(new podpisNapotniceOperation
            {
               napotnica = napotnica,
               ihIdentifikacija = SerializationHelper.Serialize(ihIdentifikacija),
               applicationVersion = 2
            }
         );

         // PodpisOdgovor is not exactly Odgovor, so a missed reply throws here.
         return RequestAndReply<PodpisOdgovor>(request);
      }

      public VrniProsteBlokTermineOdgovor VrniProsteBlokTermine(S34Regija regija, string sifraStoritve, S22StopnjaNujnosti stopnjaNujnosti)
      {
         // Region and urgency go as GetValue codes. Unlike the session calls, the referral
         // operations set no application tag, only applicationVersion.
         var request = SerializationHelper.Serialize(new vrniProsteBlokTermineOperation
            {
               regija = regija.GetValue(),
               sifraStoritve = sifraStoritve,
               stopnjaNujnosti = stopnjaNujnosti.GetValue(),
               applicationVersion = 2
            }
         );

         return RequestAndReply<VrniProsteBlokTermineOdgovor>(request);
      }

      public PriklicTerminaOdgovor PriklicTermina(string sifraInstitucije, string sifraStoritve, string idNapotnice, S22StopnjaNujnosti nujnost, DateTime zacetniDatum, Pacient pacient, string diagnoza, string cas, bool? zaNavedenimCasom)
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
               zaNavedenimCasom = zaNavedenimCasom ?? false,
               applicationVersion = 2
            }
         );

         // A missed reply throws, since the reply type is not Odgovor.
         return RequestAndReply<PriklicTerminaOdgovor>(request);
      }

      public RezervirajTerminOdgovor RezervirajTermin(ProstiTermin prostiTermin, Pacient pacient, string idNapotnice, string diagnoza, bool kontrolniPregled, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, DateTime datumRezervacije, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini)
      {
         // The chosen free slot and the patient both travel as nested serialized XML, and the two
         // patient preference enums as GetValue codes.
         var request = SerializationHelper.Serialize(new rezervirajTerminOperation
            {
               prostiTermin = SerializationHelper.Serialize(prostiTermin),
               pacient = SerializationHelper.Serialize(pacient),
               idNapotnice = idNapotnice,
               diagnoza = diagnoza,
               kontrolniPregled = kontrolniPregled,
               zahtevaPacienta = zahtevaPacienta.GetValue(),
               medicinskoPogojeno = medicinskoPogojeno.GetValue(),
               datumRezervacije = datumRezervacije,
               zeliDolocenegaZdravnika = zeliDolocenegaZdravnika,
               seznanjenOstaliTermini = seznanjenOstaliTermini,
               applicationVersion = 2
            }
         );

         return RequestAndReply<RezervirajTerminOdgovor>(request);
      }

      public Odgovor RazveljaviTermin(RezerviranTermin rezerviranTermin, S37RazlogRazveljavitveNarocila razlogSifra, string razlogOpis)
      {
         // The reserved slot is nested as serialized XML, and the cancellation reason is sent both
         // as a code and as free text.
         var request = SerializationHelper.Serialize(new razveljaviTerminOperation
            {
               rezerviranTermin = SerializationHelper.Serialize(rezerviranTermin),
               razlogSifra = razlogSifra.GetValue(),
               razlogOpis = razlogOpis,
               applicationVersion = 2
            }
         );

         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor UstvariObiskNaNapotnici(RezerviranTermin rezerviranTermin, string idNapotnice, string diagnoza, bool kontrolniPregled, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno, bool zeliDolocenegaZdravnika, bool seznanjenOstaliTermini, bool? terminPoPotekuZakonskihRokov)
      {
         var request = SerializationHelper.Serialize(new ustvariObiskNaNapotniciOperation
            {
               rezerviranTermin = SerializationHelper.Serialize(rezerviranTermin),
               idNapotnice = idNapotnice,
               diagnoza = diagnoza,
               kontrolniPregled = kontrolniPregled,
               zahtevaPacienta = zahtevaPacienta.GetValue(),
               medicinskoPogojeno = medicinskoPogojeno.GetValue(),
               zeliDolocenegaZdravnika = zeliDolocenegaZdravnika,
               seznanjenOstaliTermini = seznanjenOstaliTermini,
               terminPoPotekuZakonskihRokov = terminPoPotekuZakonskihRokov,
               applicationVersion = 2
            }
         );

         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor PrestaviTermin(RezerviranTermin rezerviranTermin, DateTime novDatum, string tipTermina)
      {
         // Moves a reservation to a new date and slot type, both given directly.
         var request = SerializationHelper.Serialize(new prestaviTerminOperation
            {
               rezerviranTermin = SerializationHelper.Serialize(rezerviranTermin),
               novDatum = novDatum,
               tipTermina = tipTermina,
               applicationVersion = 2
            }
         );

         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor PrestaviTerminV2(RezerviranTermin rezerviranTermin, RezerviranTermin novRezerviranTermin, S38ZeljePacienta zahtevaPacienta, S39MedicinskoPogojeno medicinskoPogojeno)
      {
         // Instead of a date, sends both the old and the new reserved slot as nested XML, plus the
         // preference codes.
         var request = SerializationHelper.Serialize(new prestaviTerminV2Operation
            {
               rezerviranTermin = SerializationHelper.Serialize(rezerviranTermin),
               novRezerviranTermin = SerializationHelper.Serialize(novRezerviranTermin),
               zahtevaPacienta = zahtevaPacienta.GetValue(),
               medicinskoPogojeno = medicinskoPogojeno.GetValue(),
               applicationVersion = 2
            }
         );

         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor RazveljaviObiskNaNapotnici(RezerviranTermin rezerviranTermin, string idNapotnice, string razveljavitelj, S37RazlogRazveljavitveNarocila razlogSifra, string razlogOpis)
      {
         // razveljavitelj is sent as plain text, next to the reason code and description.
         var request = SerializationHelper.Serialize(new razveljaviObiskNaNapotniciOperation
            {
               rezerviranTermin = SerializationHelper.Serialize(rezerviranTermin),
               idNapotnice = idNapotnice,
               razveljavitelj = razveljavitelj,
               razlogSifra = razlogSifra.GetValue(),
               razlogOpis = razlogOpis,
               applicationVersion = 2
            }
         );

         return RequestAndReply<Odgovor>(request);
      }

      public NapotnicaPorabljenaOdgovor NapotnicaPorabljena(string idNapotnice, string zdravnikIzvajalecId, DateTime datumIzvedbe, string sifraStoritve, DateTime datumNaslKontrolnegaPregleda, bool datumNaslKontrolnegaPregledaDolocen, bool brezNaslKontrolnegaPregleda, bool zacetekZdravljenja)
      {
         // Both dates are always sent as DateTime values. Whether the next-check date was set is
         // carried only by datumNaslKontrolnegaPregledaDolocen, next to the
         // brezNaslKontrolnegaPregleda flag.
         var request = SerializationHelper.Serialize(new napotnicaPorabljenaOperation
            {
               idNapotnice = idNapotnice,
               zdravnikIzvajalecId = zdravnikIzvajalecId,
               datumIzvedbe = datumIzvedbe,
               sifraStoritve = sifraStoritve,
               datumNaslKontrolnegaPregleda = datumNaslKontrolnegaPregleda,
               datumNaslKontrolnegaPregledaDolocen = datumNaslKontrolnegaPregledaDolocen,
               brezNaslKontrolnegaPregleda = brezNaslKontrolnegaPregleda,
               zacetekZdravljenja = zacetekZdravljenja,
               applicationVersion = 2
            }
         );

         return RequestAndReply<NapotnicaPorabljenaOdgovor>(request);
      }

      public Odgovor RazveljaviPoraboNapotnice(string idNapotnice, string razveljavitelj)
      {
         // Only the referral id and the cancelling party are sent; a missed reply comes back as an
         // error Odgovor.
         var request = SerializationHelper.Serialize(new razveljaviPoraboNapotniceOperation
            {
               idNapotnice = idNapotnice,
               razveljavitelj = razveljavitelj,
               applicationVersion = 2
            }
         );

         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor SprejemPacientaNaNapotnico(string idNapotnice, Izvajalec izvajalec, DateTime datumSprejema)
      {
         // The provider is nested as serialized XML, and the admission date travels as a DateTime.
         var request = SerializationHelper.Serialize(new sprejemPacientaNaNapotnicoOperation
            {
               idNapotnice = idNapotnice,
               izvajalec = SerializationHelper.Serialize(izvajalec),
               datumSprejema = datumSprejema,
               applicationVersion = 2
            }
         );

         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor RazveljaviSprejemPacientaNaNapotnico(string idNapotnice, string razveljavitelj)
      {
         // Mirrors RazveljaviPoraboNapotnice with the same two fields, for the admission instead
         // of the usage.
         var request = SerializationHelper.Serialize(new razveljaviSprejemPacientaNaNapotnicoOperation
            {
               idNapotnice = idNapotnice,
               razveljavitelj = razveljavitelj,
               applicationVersion = 2
            }
         );

         return RequestAndReply<Odgovor>(request);
      }

      public OddajaPrilogeOdgovor OddajPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov)
      {
         // The attachment bytes go into priloga as given, together with the metadata class and
         // type codes and the title.
         var request = SerializationHelper.Serialize(new oddajPrilogoNapotniceOperation
         {
            idNapotnice = idNapotnice,
            priloga = priloga,
            datumNastanka = datumNastanka,
            metadataClassCode = metadataClassCode,
            metadataTypeCode = metadataTypeCode,
            naslov = naslov,
            applicationVersion = 2
         });

         return RequestAndReply<OddajaPrilogeOdgovor>(request);
      }

      public OddajaPrilogeOdgovor PopraviPrilogoNapotnice(string idNapotnice, byte[] priloga, DateTime datumNastanka, string metadataClassCode, string metadataTypeCode, string naslov, IHIdentifikacija ihIdentifikacija, string razlogZaSpremembo)
      {
         // Same fields as OddajPrilogoNapotnice plus the identification and the reason for the
         // change; it returns the same reply type.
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
            applicationVersion = 2
         });

         return RequestAndReply<OddajaPrilogeOdgovor>(request);
      }

      public Odgovor BrisiPrilogoNapotnice(string idNapotnice, IHIdentifikacija ihIdentifikacija, string razlogZaBrisanje)
      {
         // Deletion needs no attachment bytes, only the referral id, the identification and the
         // reason.
         var request = SerializationHelper.Serialize(new brisiPrilogoNapotniceOperation
         {
            idNapotnice = idNapotnice,
            ihIdentifikacija = SerializationHelper.Serialize(ihIdentifikacija),
            razlogZaBrisanje = razlogZaBrisanje,
            applicationVersion = 2
         });

         return RequestAndReply<Odgovor>(request);
      }

      public VrniPrilogoOdgovor VrniPrilogoNapotnice(IHIdentifikacija ihIdentifikacija, string idNapotnice)
      {
         // The identification comes first here and is nested as serialized XML.
         var request = SerializationHelper.Serialize(new vrniPrilogoNapotniceOperation
            {
               ihIdentifikacija = SerializationHelper.Serialize(ihIdentifikacija),
               idNapotnice = idNapotnice,
               applicationVersion = 2
            }
         );

         return RequestAndReply<VrniPrilogoOdgovor>(request);
      }

      public VrniVsePrilogeOdgovor VrniVsePrilogeNapotnice(string idNapotnice)
      {
         // Only the referral id is sent; the reply lists all of its attachments.
         var request = SerializationHelper.Serialize(new vrniVsePrilogeNapotniceOperation
            {
               idNapotnice = idNapotnice,
               applicationVersion = 2
            }
         );

         return RequestAndReply<VrniVsePrilogeOdgovor>(request);
      }

      public VizualizacijaOdgovor VizualizacijaNapotnice(string napotnica, OperacijeNapotnica tipVizualizacije)
      {
         // tipVizualizacije is an OperacijeNapotnica value sent as its GetValue code.
         var request = SerializationHelper.Serialize(new vizualizacijaNapotniceOperation
            {
               napotnica = napotnica,
               tipVizualizacije = tipVizualizacije.GetValue(),
               applicationVersion = 2
            }
         );

         return RequestAndReply<VizualizacijaOdgovor>(request);
      }

      public PreveriSmerniceZaStoritevOdgovor PreveriSmerniceZaStoritev(string sifraStoritve)
      {
         // The guideline check sends only the service code.
         var request = SerializationHelper.Serialize(new preveriSmerniceZaStoritevOperation
            {
               sifraStoritve = sifraStoritve,
               applicationVersion = 2
            }
         );

         return RequestAndReply<PreveriSmerniceZaStoritevOdgovor>(request);
      }

      public VrniNapotnicoOdgovor VrniNapotnico(string napotnicaId, bool vrniPodpis)
      {
         // vrniPodpis asks for the signature with the referral in this single call;
         // SetReturnSignature sends the same flag as a separate setting.
         var request = SerializationHelper.Serialize(new vrniNapotnicoOperation
            {
               napotnicaId = napotnicaId,
               vrniPodpis = vrniPodpis,
               applicationVersion = 2
            }
         );

         return RequestAndReply<VrniNapotnicoOdgovor>(request);
      }

      public VrniSeznamNapotnicOdgovor VrniSeznamNapotnic(string pacientZZZSId, string zdravnikId, DateTime datumOd, bool datumOdIzbran, DateTime datumDo, bool datumDoIzbran, S26StatusNapotnice[] statusi)
      {
         // Each date bound is sent with its Izbran flag, and the status filter is serialized as a
         // whole array into one nested XML string.
         var request = SerializationHelper.Serialize(new vrniSeznamNapotnicOperation
            {
               pacientZZZSId = pacientZZZSId,
               zdravnikId = zdravnikId,
               datumOd = datumOd,
               datumOdIzbran = datumOdIzbran,
               datumDo = datumDo,
               datumDoIzbran = datumDoIzbran,
               statusi = SerializationHelper.Serialize(statusi),
               applicationVersion = 2
            }
         );

         return RequestAndReply<VrniSeznamNapotnicOdgovor>(request);
      }

      public VrniRezerviranTerminOdgovor VrniRezerviranTermin(string idTermina)
      {
         // A single reserved slot is looked up by its id.
         var request = SerializationHelper.Serialize(new vrniRezerviranTerminOperation
            {
               idTermina = idTermina,
               applicationVersion = 2
            }
         );

         return RequestAndReply<VrniRezerviranTerminOdgovor>(request);
      }

      public VrniRezerviraneTerminePacientaOdgovor VrniRezerviraneTerminePacienta(string pacientZZZSId, string sifraStoritve, bool vrniSprejeteTermine)
      {
         // vrniSprejeteTermine is passed straight through to choose whether admitted slots are
         // included.
         var request = SerializationHelper.Serialize(new vrniRezerviraneTerminePacientaOperation
            {
               pacientZZZSId = pacientZZZSId,
               sifraStoritve = sifraStoritve,
               vrniSprejeteTermine = vrniSprejeteTermine,
               applicationVersion = 2
            }
         );

         return RequestAndReply<VrniRezerviraneTerminePacientaOdgovor>(request);
      }

      public VrniRezerviranTerminPdfOdgovor VrniRezerviranTerminPdf(string rezerviranTerminId, S47PdfStranVelikost pdfStranVelikost)
      {
         // The page size goes into the field named pdfStranVelikostXml as its GetValue code.
         var request = SerializationHelper.Serialize(new VrniRezerviranTerminPdfOperation
         {
            rezerviranTerminId = rezerviranTerminId,
            pdfStranVelikostXml = pdfStranVelikost.GetValue(),
            applicationVersion = 2
         });

         return RequestAndReply<VrniRezerviranTerminPdfOdgovor>(request);
      }

      public string queryDocumentById(string queryRequest)
      {
         // The query text is wrapped as given, and the reply is deserialized as a string.
         var request = SerializationHelper.Serialize(new queryDocumentByIdOperation
            {
               queryRequest = queryRequest,
               applicationVersion = 2
            }
         );

         // A missed reply throws, because T is string and not Odgovor.
         return RequestAndReply<string>(request);
      }

      public void SetReturnSignature(bool vrniPodpis)
      {
         // Carries neither the application tag nor a version and is sent without waiting, like
         // Configure.
         var request = SerializationHelper.Serialize(new SetReturnSignature { vrniPodpis = vrniPodpis });
         Request(request);
      }

      public OddajaDokumentaOdgovor cancelReferralOperation(CancelReferralRequest cancelReferralRequest)
      {
         // The request objects of this and the next four referral-document operations are nested
         // as serialized XML strings.
         var request = SerializationHelper.Serialize(new cancelReferralOperation
            {
               cancelReferralRequest = SerializationHelper.Serialize(cancelReferralRequest),
               applicationVersion = 2
            }
         );

         return RequestAndReply<OddajaDokumentaOdgovor>(request);
      }

      public RazveljaviDokumentV2Odgovor cancelReferralWithSignOperation(CancelReferralRequest cancelReferralRequest, string documentXML, string referralXML)
      {
         // The WithSign, update and create variants add the document and referral XML as plain
         // strings next to the nested request.
         var request = SerializationHelper.Serialize(new cancelReferralWithSignOperation
            {
               cancelReferralRequest = SerializationHelper.Serialize(cancelReferralRequest),
               documentXML = documentXML,
               referralXML = referralXML,
               applicationVersion = 2
            }
         );

         return RequestAndReply<RazveljaviDokumentV2Odgovor>(request);
      }

      public PopraviDokumentOdgovor updateReferralOperation(UpdateReferralRequest updateReferralRequest, string documentXML, string referralXml)
      {
         var request = SerializationHelper.Serialize(new updateReferralOperation
            {
               updateReferralRequest = SerializationHelper.Serialize(updateReferralRequest),
               documentXML = documentXML,
               referralXml = referralXml,
               applicationVersion = 2
            }
         );

         return RequestAndReply<PopraviDokumentOdgovor>(request);
      }

      public PopraviDokumentV2Odgovor updateReferralWithSignOperation(UpdateReferralRequest updateReferralRequest, string documentXML, string referralXML)
      {
         var request = SerializationHelper.Serialize(new updateReferralWithSignOperation
            {
               updateReferralRequest = SerializationHelper.Serialize(updateReferralRequest),
               documentXML = documentXML,
               referralXML = referralXML,
               applicationVersion = 2
            }
         );

         return RequestAndReply<PopraviDokumentV2Odgovor>(request);
      }

      public UstvariDokumentOdgovor createReferralOperation(CreateReferralRequest createReferralRequest, string documentXML, string referralXML)
      {
         var request = SerializationHelper.Serialize(new createReferralOperation
            {
               createReferralRequest = SerializationHelper.Serialize(createReferralRequest),
               documentXML = documentXML,
               referralXML = referralXML,
               applicationVersion = 2
            }
         );

         return RequestAndReply<UstvariDokumentOdgovor>(request);
      }

      public PodpisiDokumentOdgovor signReferralOperation(SignDocumentRequest signReferralRequest, string podpis)
      {
         // podpis is a signature string passed on as given, next to the nested sign request.
         var request = SerializationHelper.Serialize(new signReferralOperation
            {
               signReferralRequest = SerializationHelper.Serialize(signReferralRequest),
               podpis = podpis,
               applicationVersion = 2
            }
         );

         return RequestAndReply<PodpisiDokumentOdgovor>(request);
      }

      public VrniNapotnicoPdfOdgovor VrniNapotnicoPdf(string napotnicaId, string pacientZZZSId)
      {
         // Both the referral id and the patient id are sent to get the PDF.
         var request = SerializationHelper.Serialize(new VrniNapotnicoPdfOperation
            {
               napotnicaId = napotnicaId,
               pacientZZZSId = pacientZZZSId,
               applicationVersion = 2
            }
         );
         
         return RequestAndReply<VrniNapotnicoPdfOdgovor>(request);
      }

      public Odgovor PopraviVeljavnostNapotnice(string napotnicaId, string pacientZZZSId, int veljavnost)
      {
         // veljavnost is sent as a plain int, and the caller gets an error Odgovor if no reply
         // comes.
         var request = SerializationHelper.Serialize(new PopraviVeljavnostNapotniceOperation
         {
            napotnicaId = napotnicaId,
            pacientZZZSId = pacientZZZSId,
            veljavnost = veljavnost,
            applicationVersion = 2
         });
            
         return RequestAndReply<Odgovor>(request);
      }

      public Odgovor OddajCezmejniTermin(CezmejniTermin cezmejniTermin)
      {
         // The cross-border slot is nested as serialized XML, and a missed reply yields an error
         // Odgovor.
         var request = SerializationHelper.Serialize(new OddajCezmejniTerminOperation
         {
            cezmejniTermin = SerializationHelper.Serialize(cezmejniTermin),
            applicationVersion = 2
         });

         return RequestAndReply<Odgovor>(request);
      }

      public VrniCasovnicoNapotniceOdgovor VrniCasovnicoNapotnice(string napotnicaId, string pacientZZZSId)
      {
         // The timeline is requested by referral id and patient id.
         var request = SerializationHelper.Serialize(new VrniCasovnicoNapotniceOperation
         {
            napotnicaId = napotnicaId,
            pacientZZZSId = pacientZZZSId,
            applicationVersion = 2
         });

         return RequestAndReply<VrniCasovnicoNapotniceOdgovor>(request);
      }

      public PrekinitevNapotniceOdgovor PrekinitevNapotniceOpozorila(string napotnicaId, S49PrekinitevNapotniceAkcija prekinitevNapotniceAkcija)
      {
         // The action is sent as its GetValue code, and the reply type is shared with
         // PrekinitevNapotnice below.
         var request = SerializationHelper.Serialize(new prekinitevNapotniceOpozorilaOperation
            {
               napotnicaId = napotnicaId,
               prekinitevNapotniceAkcija = prekinitevNapotniceAkcija.GetValue(),
               applicationVersion = 2
            }
         );

         return RequestAndReply<PrekinitevNapotniceOdgovor>(request);
      }

      public PrekinitevNapotniceOdgovor PrekinitevNapotnice(string napotnicaId)
      {
         // Sends only the referral id, with no action code.
         var request = SerializationHelper.Serialize(new PrekinitevNapotniceOperation
         {
            napotnicaId = napotnicaId,
            applicationVersion = 2
         });

         return RequestAndReply<PrekinitevNapotniceOdgovor>(request);
      }

      public Institucija VrniInstitucijo()
      {
         // From here on the identity and session queries all carry the ENarocanje tag, and the
         // reply file is deserialized straight into an Institucija.
         var request = SerializationHelper.Serialize(new VrniInstitucijo { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         return RequestAndReply<Institucija>(request);
      }

      public string VrniIdBPI()
      {
         var request = SerializationHelper.Serialize(new VrniIdBPI { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         // The BPI id, the plain id and the name below all come back as strings and throw on a
         // missed reply.
         return RequestAndReply<string>(request);
      }

      public string VrniId()
      {
         var request = SerializationHelper.Serialize(new VrniId { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         return RequestAndReply<string>(request);
      }

      public string VrniNaziv()
      {
         var request = SerializationHelper.Serialize(new VrniNaziv { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         return RequestAndReply<string>(request);
      }

      public bool IsFarmacevt()
      {
         var request = SerializationHelper.Serialize(new IsFarmacevt { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         // The bool travels in Reply.Object; a missed reply throws rather than returning false.
         return RequestAndReply<Reply, bool>(request);
      }

      public bool IsSestraAdministrator()
      {
         var request = SerializationHelper.Serialize(new IsSestraAdministrator { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         // Same struct path as IsFarmacevt, so the reply must hold a boxed bool.
         return RequestAndReply<Reply, bool>(request);
      }

      public System.Collections.Generic.List<string> VrniVloge()
      {
         var request = SerializationHelper.Serialize(new VrniVloge { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         // The reply file holds the role list itself, deserialized as List<string>.
         return RequestAndReply<List<string>>(request);
      }

      public S35VirCertifikata VrniVirCertifikata()
      {
         var request = SerializationHelper.Serialize(new VrniVirCertifikataOperation
            {
               application = Application.ENarocanje.GetValue(),
               applicationVersion = 2
            }
         );
         // The certificate source comes back as text.
         string secureTokenServiceType = RequestAndReply<string>(request);
         // The text is converted to the enum, with WindowsStore given as the default argument.
         return EnumHelper.ToEnum<S35VirCertifikata>(secureTokenServiceType, S35VirCertifikata.WindowsStore);
      }

      public string GetClientCertificatePublicKey()
      {
         var request = SerializationHelper.Serialize(new GetClientCertificatePublicKey { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         // The public key comes back as a string, with no decoding here.
         return RequestAndReply<string>(request);
      }

      public DateTime GetTokenExpirationDate()
      {
         var request = SerializationHelper.Serialize(new GetTokenExpirationDate { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         // DateTime is unboxed from Reply.Object, so the reply must carry a DateTime value rather
         // than text.
         return RequestAndReply<Reply, DateTime>(request);
      }

      public bool HasInstitutionAuthorization(string idBPI)
      {
         // The BPI id goes into the request, and the answer is unboxed from Reply.Object as a
         // bool.
         var request = SerializationHelper.Serialize(new HasInstitutionAuthorization() { idBPI = idBPI, application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         return RequestAndReply<Reply, bool>(request);
      }

      public bool IsAuthorized(string permission)
      {
         // The permission name goes as plain text, and the bool answer is unboxed the same way.
         var request = SerializationHelper.Serialize(new IsAuthorized() { permission = permission, application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         return RequestAndReply<Reply, bool>(request);
      }

      public VrniStatusPrijaveOdgovor VrniStatusPrijave()
      {
         var request = SerializationHelper.Serialize(new VrniStatusPrijaveOperation
            {
               application = Application.ENarocanje.GetValue(),
               applicationVersion = 2
            }
         );

         // The login status is deserialized into its own reply type, so a missed reply throws.
         return RequestAndReply<VrniStatusPrijaveOdgovor>(request);
      }

      public VrniStatusPrijaveSamlZetonOdgovor ZagotoviSamlZeton(int varnostnaRezervaSekunde)
      {
         // The caller's safety margin in seconds is sent under the name bufferSeconds.
         var request = SerializationHelper.Serialize(new ZagotoviSamlZetonOperation
            {
               bufferSeconds = varnostnaRezervaSekunde,
               application = Application.ENarocanje.GetValue(),
               applicationVersion = 2
            });

         return RequestAndReply<VrniStatusPrijaveSamlZetonOdgovor>(request);
      }

      public string ping()
      {
         var request = SerializationHelper.Serialize(new ping { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         // Returns the reply text and throws on a missed reply.
         return RequestAndReply<string>(request);
      }

      public Odgovor pingIKServer()
      {
         var request = SerializationHelper.Serialize(new pingIKServer { application = Application.ENarocanje.GetValue(), applicationVersion = 2 });

         // Returns an Odgovor, so unlike ping a timeout arrives as an error reply with code
         // RemoteFileTimeout.
         return RequestAndReply<Odgovor>(request);
      }
   }
}
