/*
 * Answers four lookups by calling external providers and copying their JSON into the service's
 * result types: a taxpayer by RUC, a person by DNI, and the SUNAT or SBS exchange rate for a date.
 * RUC and DNI go through LeerAsync on one shared HttpClient, which fills the appSettings URL
 * template, turns 401 and 404 into exceptions with a readable message and returns the body as
 * UTF-8 text. Exchange rates go through ObtenerTipoCambio, which uses a synchronous WebClient per
 * call. No operation lets an exception escape. RUC and DNI report failure as errorNumber 1 with
 * errorTexto, and exchange rates as zero factors. A RUC that starts with 10 also runs a DNI lookup
 * to fill the person's names.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WCFSunat.Clases;
using WCFSunat.Entities;

namespace WCFSunat
{
    // Cada operacion consulta a un proveedor externo por HTTP, en la URL que Web.config da en
    // appSettings (UrlRUC, UrlDNI, UrlTipoCambioSUNAT, UrlTipoCambioSBS).
    public class ConsultaSunat : IConsultaSunat
    {
        /// <summary>
        /// One instance serves every request of every service instance. HttpClient accepts
        /// concurrent GetAsync calls on one object, and making one per request would open new
        /// connections each time.
        /// </summary>
        private static readonly HttpClient Cliente = new HttpClient();

        /// <summary>
        /// Reads the provider's RUC JSON through LeerAsync and copies it field by field. Any
        /// exception lands in the catch, so callers always get a ResultadoRUC. Fields copied before
        /// a failure stay set.
        /// </summary>
        public async Task<ResultadoRUC> ObtenerDatosRUC(string Token, string RUC)
        {
            ResultadoRUC r = new ResultadoRUC();
            try
            {
                // If the body deserializes to null, the first property access throws and the catch
                // reports it.
                ConsultaRUC_Api consulta = JsonConvert.DeserializeObject<ConsultaRUC_Api>(await LeerAsync("UrlRUC", RUC, Token));
                r.razonSocial = consulta.RazonSocial;
                r.nombreComercial = consulta.NombreComercial;
                r.tipoContribuyente = consulta.Tipo;
                r.estadoContribuyente = consulta.Estado;
                r.condicionContribuyente = consulta.Condicion;
                r.fechaInscripcion = consulta.FechaInscripcion;
                r.fechaBaja = consulta.FechaBaja;
                r.direccion = consulta.Direccion;
                // The provider sends a list of phones. For example, ["01-4451234", "987654321"]
                // becomes "01-4451234 / 987654321". A missing list stays null, and an empty list
                // gives "".
                r.telefono = consulta.Telefono != null ? string.Join(" / ", consulta.Telefono) : null;
                // Each flag is "SI" or "NO", depending on whether some entry of the padron list
                // contains the given name (see EnPadron).
                r.afectoRUS = EnPadron(consulta.Padron, "NUEVO RUS");
                r.agenteRetencion = EnPadron(consulta.Padron, "AGENTES DE RETENCIÓN");
                r.agentePercepcion = EnPadron(consulta.Padron, "AGENTES DE PERCEPCIÓN");
                r.buenContribuyente = EnPadron(consulta.Padron, "BUENOS CONTRIBUYENTES");

                // Un RUC que empieza con 10 es de una persona: sus digitos 3 a 10 son su DNI.
                if (RUC.StartsWith("10"))
                {
                    // For example, RUC 10456789012 gives DNI 45678901. ObtenerDatosDNI reports
                    // failures in its own result instead of throwing. If that lookup fails, the
                    // names stay null and this result's errorNumber is left as it was.
                    ResultadoDNI persona = await ObtenerDatosDNI(Token, RUC.Substring(2, 8));
                    r.tipoDocumento = "DNI";
                    r.apellidoPaterno = persona.ApellidoPaterno;
                    r.apellidoMaterno = persona.ApellidoMaterno;
                    r.nombres = persona.Nombres;
                }
                else
                    r.tipoDocumento = "RUC";
            }
            catch (Exception ex)
            {
                // The text is the exception's message, for example LeerAsync's "El proveedor
                // rechazo el token." when the provider answers 401.
                r.errorNumber = 1;
                r.errorTexto = ex.Message;
            }
            return r;
        }

        /// <summary>
        /// The provider wraps the person as ok / response { success, message, data }. Data is
        /// copied only when both flags read true. Otherwise the result carries errorNumber 1 and a
        /// message, and exceptions end in the catch like ObtenerDatosRUC.
        /// </summary>
        public async Task<ResultadoDNI> ObtenerDatosDNI(string Token, string DNI)
        {
            ResultadoDNI r = new ResultadoDNI();
            try
            {
                ConsultaDNI_Api04 consulta = JsonConvert.DeserializeObject<ConsultaDNI_Api04>(await LeerAsync("UrlDNI", DNI, Token));
                // response is tested for null before its Success is read, so a body without
                // response goes to the error branch instead of throwing. A null consulta still
                // throws here and is caught below.
                if (!EsVerdadero(consulta.Ok) || consulta.response == null || !EsVerdadero(consulta.response.Success))
                {
                    r.errorNumber = 1;
                    // The provider's own message is preferred. The built text is used when
                    // response or its message is null.
                    r.errorTexto = consulta.response?.message ?? "El proveedor no encontro el DNI " + DNI + ".";
                    return r;
                }
                // A missing data object makes the first copy throw, which ends as errorNumber 1.
                DataPersona d = consulta.response.Data;
                r.ApellidoPaterno = d.ApellidoPaterno;
                r.ApellidoMaterno = d.ApellidoMaterno;
                r.Nombres = d.Nombres;
                r.FechaNacimiento = d.FechaNacimiento;
                r.Sexo = d.Sexo;
                r.Direccion = d.Direccion;
                // The unprefixed Departamento, Provincia and Distrito receive ubigeo codes, and
                // the ...Nombre properties receive the names. For DNI 45678901 the tests expect
                // Departamento "05" and ProvinciaNombre "HUAMANGA".
                r.Departamento = d.DireccionDepartamentoCodigo;
                r.Provincia = d.DireccionProvinciaCodigo;
                r.Distrito = d.DireccionDistritoCodigo;
                r.DepartamentoNombre = d.DireccionDepartamento;
                r.ProvinciaNombre = d.DireccionProvincia;
                r.DistritoNombre = d.DireccionDistrito;
                r.NacimientoPais = d.NacimientoPais;
                r.NacimientoDepartamento = d.NacimientoDepartamento;
                r.NacimientoProvincia = d.NacimientoProvincia;
                r.NacimientoDistrito = d.NacimientoDistrito;
                // The birth ubigeo codes come from the NacimientoUbigeo... fields into ...Codigo
                // properties.
                r.NacimientoDepartamentoCodigo = d.NacimientoUbigeoDepartamento;
                r.NacimientoProvinciaCodigo = d.NacimientoUbigeoProvincia;
                r.NacimientoDistritoCodigo = d.NacimientoUbigeoDistrito;
                r.FallecimientoFecha = d.FallecimientoFecha;
                r.FallecimientoPais = d.FallecimientoPais;
                r.FallecimientoDepartamento = d.FallecimientoDepartamento;
                r.FallecimientoProvincia = d.FallecimientoProvincia;
                r.FallecimientoDistrito = d.FallecimientoDistrito;
                // Email is renamed CorreoElectronico.
                r.CorreoElectronico = d.Email;
                r.Telefono = d.Telefono;
                r.Estatura = d.Estatura;
                r.EstadoCivil = d.EstadoCivil;
                r.GradoInstruccion = d.GradoInstruccion;
                r.Donante = d.Donante;
                r.FechaEmision = d.FechaEmision;
                r.FechaInscripcion = d.FechaInscripcion;
                r.FechaCaducidad = d.FechaCaducidad;
                r.PadreNombreCompleto = d.PadreNombreCompleto;
                r.PadreNombre = d.PadreNombre;
                r.PadreApellidoPaterno = d.PadreApellidoPaterno;
                r.PadreApellidoMaterno = d.PadreApellidoMaterno;
                r.PadreApellidoMatrimonio = d.PadreApellidoMatrimonio;
                r.PadreTipoDocumento = d.PadreTipoDocumento;
                r.PadreNumeroDocumento = d.PadreNumeroDocumento;
                r.MadreNombreCompleto = d.MadreNombreCompleto;
                r.MadreNombre = d.MadreNombre;
                r.MadreApellidoPaterno = d.MadreApellidoPaterno;
                r.MadreApellidoMaterno = d.MadreApellidoMaterno;
                r.MadreApellidoMatrimonio = d.MadreApellidoMatrimonio;
                r.MadreTipoDocumento = d.MadreTipoDocumento;
                r.MadreNumeroDocumento = d.MadreNumeroDocumento;
                r.DeclaranteNombreCompleto = d.DeclaranteNombreCompleto;
                r.DeclaranteNombre = d.DeclaranteNombre;
                r.DeclaranteApellidoPaterno = d.DeclaranteApellidoPaterno;
                r.DeclaranteApellidoMaterno = d.DeclaranteApellidoMaterno;
                r.DeclaranteApellidoMatrimonio = d.DeclaranteApellidoMatrimonio;
                r.DeclaranteTipoDocumento = d.DeclaranteTipoDocumento;
                r.DeclaranteNumeroDocumento = d.DeclaranteNumeroDocumento;
                r.MejorHuellaDerecha = d.MejorHuellaDerecha;
                r.MejorHuellaIzquierda = d.MejorHuellaIzquierda;
                r.HuellaDerecha = d.HuellaDerecha;
                r.HuellaIzquierda = d.HuellaIzquierda;
                r.Foto = d.Foto;
                r.Firma = d.Firma;
            }
            catch (Exception ex)
            {
                r.errorNumber = 1;
                r.errorTexto = ex.Message;
            }
            return r;
        }

        /// <summary>
        /// Same parsing and fallbacks as ObtenerTipoCambioSBS; only the appSettings key differs.
        /// </summary>
        public ResultadoTipoCambio ObtenerTipoCambioSUNAT(string FechaStr)
        {
            return ObtenerTipoCambio("UrlTipoCambioSUNAT", FechaStr);
        }

        public ResultadoTipoCambio ObtenerTipoCambioSBS(string FechaStr)
        {
            return ObtenerTipoCambio("UrlTipoCambioSBS", FechaStr);
        }

        // FechaStr viene como dd/MM/yyyy y se pide al proveedor como yyyy-MM-dd. Sin fecha valida,
        // sin tipo de cambio o sin proveedor, los dos factores quedan en 0.
        private static ResultadoTipoCambio ObtenerTipoCambio(string claveUrl, string FechaStr)
        {
            ResultadoTipoCambio r = new ResultadoTipoCambio();
            DateTime fecha;
            // The match is exact. "2026-12-01" or "1/12/2026" fail and return both factors at 0
            // without calling the provider. "01/12/2026" becomes "2026-12-01" below.
            if (!DateTime.TryParseExact(FechaStr, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
                return r;
            try
            {
                // Encoding sets how DownloadString decodes the reply body.
                using (WebClient cliente = new WebClient { Encoding = Encoding.UTF8 })
                {
                    // The template takes the date as {0}. A missing key makes string.Format throw.
                    // HTTP errors such as 404 throw WebException. Both are caught below.
                    JObject tipoCambio = JObject.Parse(cliente.DownloadString(string.Format(ConfigurationManager.AppSettings[claveUrl], fecha.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))));
                    // A missing or non-numeric compra or venta makes the decimal cast throw.
                    r.FactorCompra = (decimal)tipoCambio["compra"];
                    r.FactorVenta = (decimal)tipoCambio["venta"];
                }
            }
            catch (Exception)
            {
                // Both factors are reset because compra may already be set when venta fails. The
                // result is never left half filled.
                r.FactorCompra = r.FactorVenta = 0;
            }
            return r;
        }

        private static async Task<string> LeerAsync(string claveUrl, string numero, string Token)
        {
            // The template takes the number as {0} and the escaped token as {1}. A null token is
            // sent as empty.
            string url = string.Format(ConfigurationManager.AppSettings[claveUrl], numero, Uri.EscapeDataString(Token ?? ""));
            using (HttpResponseMessage respuesta = await Cliente.GetAsync(url))
            {
                // 401 and 404 are checked before EnsureSuccessStatusCode so callers see these
                // messages instead of the generic HttpRequestException text. Other non-success
                // codes still throw there.
                if (respuesta.StatusCode == HttpStatusCode.Unauthorized)
                    throw new InvalidOperationException("El proveedor rechazo el token.");
                if (respuesta.StatusCode == HttpStatusCode.NotFound)
                    throw new InvalidOperationException("El proveedor no encontro el numero " + numero + ".");
                respuesta.EnsureSuccessStatusCode();
                // The bytes are decoded as UTF-8 whatever charset the response declares, which
                // keeps names such as "NUÑEZ" intact. ReadAsStringAsync would follow the header.
                return Encoding.UTF8.GetString(await respuesta.Content.ReadAsByteArrayAsync());
            }
        }

        // Ok y Success llegan como texto: "True" o "true" segun el proveedor.
        private static bool EsVerdadero(string valor)
        {
            // Null gives false, and "TRUE", "True" and "true" all give true.
            return string.Equals(valor, "True", StringComparison.OrdinalIgnoreCase);
        }

        // "SI" cuando una entrada de los padrones nombra el padron, sin distinguir mayusculas ni tildes.
        private static string EnPadron(IList<string> padrones, string padron)
        {
            CompareInfo comparador = CultureInfo.InvariantCulture.CompareInfo;
            // IndexOf is a substring test, and IgnoreNonSpace drops accents. "AGENTES DE
            // RETENCION" therefore matches "AGENTES DE RETENCIÓN", and a longer entry containing
            // "NUEVO RUS" also counts. A null list gives "NO".
            return padrones != null && padrones.Any(p => comparador.IndexOf(p, padron, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0) ? "SI" : "NO";
        }
    }
}
