using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Servidor;
using WCFSunat.Clases;
using Xunit;

namespace WCFSunat.Tests
{
    // Llama a ConsultaSunat en el proceso, con los ajustes de src/Web.config y el stand-in de los
    // proveedores sobre stubs/Servidor/datos.json.
    public class ConsultaSunatTests
    {
        /// <summary>
        /// A static constructor runs once, before the first test instance is built, so the listener
        /// on its fixed port is started only once for all tests.
        /// </summary>
        static ConsultaSunatTests()
        {
            Proveedores.Iniciar(null);
        }

        private readonly ConsultaSunat servicio = new ConsultaSunat();

        [Fact]
        public async Task ObtenerDatosRUC_DeUnaEmpresa()
        {
            // The RUC starts with 20, so no DNI lookup runs: tipoDocumento is "RUC" and nombres
            // stays null.
            ResultadoRUC r = await servicio.ObtenerDatosRUC("token", "20512345671");

            Assert.Equal(0, r.errorNumber);
            Assert.Equal("COMERCIAL ANDINA DEL PERU S.A.C.", r.razonSocial);
            Assert.Equal("SOCIEDAD ANONIMA CERRADA", r.tipoContribuyente);
            Assert.Equal("HABIDO", r.condicionContribuyente);
            // The two phones of the record are joined with " / ".
            Assert.Equal("01-4451234 / 987654321", r.telefono);
            Assert.Equal("RUC", r.tipoDocumento);
            Assert.Equal("SI", r.agenteRetencion);
            Assert.Equal("NO", r.afectoRUS);
            Assert.Equal("NO", r.agentePercepcion);
            Assert.Null(r.nombres);
        }

        [Fact]
        public async Task ObtenerDatosRUC_DeUnaPersonaTraeLosNombresDelDNI()
        {
            // Digits 3 to 10 give DNI 45678901, the same record the next test reads, so the names
            // come from it.
            ResultadoRUC r = await servicio.ObtenerDatosRUC("token", "10456789012");

            Assert.Equal("DNI", r.tipoDocumento);
            Assert.Equal("QUISPE", r.apellidoPaterno);
            Assert.Equal("MAMANI", r.apellidoMaterno);
            Assert.Equal("ROSA ELENA", r.nombres);
            Assert.Equal("SI", r.afectoRUS);
        }

        [Fact]
        public async Task ObtenerDatosDNI_TraeNombresCodigosYLugares()
        {
            ResultadoDNI r = await servicio.ObtenerDatosDNI("token", "45678901");

            Assert.Equal(0, r.errorNumber);
            Assert.Equal("ROSA ELENA", r.Nombres);
            Assert.Equal("05", r.Departamento);
            Assert.Equal("HUAMANGA", r.ProvinciaNombre);
            Assert.Equal("04", r.NacimientoProvinciaCodigo);
            Assert.Equal("rosa.quispe@example.com", r.CorreoElectronico);
            Assert.Equal("ELENA MAMANI CCORI", r.MadreNombreCompleto);
            // A second record checks that Ñ survives LeerAsync's UTF-8 decoding.
            Assert.Equal("NUÑEZ", (await servicio.ObtenerDatosDNI("token", "07654321")).ApellidoPaterno);
            // The JSON key "DNI" must land in Dni of the first DatosPerson entry.
            Assert.Equal("07654321", Newtonsoft.Json.JsonConvert.DeserializeObject<Entities.Persona>(
                "{\"DatosPerson\":[{\"DNI\":\"07654321\"}]}").DatosPerson[0].Dni);
        }

        [Fact]
        public void ObtenerTipoCambioSUNAT_DeUnaFecha()
        {
            // The date is dd/MM/yyyy and is sent as 2026-12-01.
            ResultadoTipoCambio r = servicio.ObtenerTipoCambioSUNAT("01/12/2026");

            Assert.Equal(3.362m, r.FactorCompra);
            Assert.Equal(3.371m, r.FactorVenta);
        }

        [Fact]
        public void ObtenerTipoCambioSBS_DeUnaFecha()
        {
            ResultadoTipoCambio r = servicio.ObtenerTipoCambioSBS("01/12/2026");

            Assert.Equal(3.360m, r.FactorCompra);
            Assert.Equal(3.368m, r.FactorVenta);
        }

        [Fact]
        public async Task SinTokenElProveedorRechazaLaConsulta()
        {
            Assert.Equal(1, (await servicio.ObtenerDatosRUC("", "20512345671")).errorNumber);
            ResultadoDNI r = await servicio.ObtenerDatosDNI("", "45678901");
            Assert.Equal(1, r.errorNumber);
            Assert.Contains("token", r.errorTexto);
        }

        [Fact]
        public async Task NumerosQueElProveedorNoTieneDanError()
        {
            // An unknown RUC gets 404, which throws before any field is copied, so razonSocial
            // stays null.
            ResultadoRUC ruc = await servicio.ObtenerDatosRUC("token", "20999999999");
            Assert.Equal(1, ruc.errorNumber);
            Assert.Null(ruc.razonSocial);

            ResultadoDNI dni = await servicio.ObtenerDatosDNI("token", "99999999");
            Assert.Equal(1, dni.errorNumber);
            // An unknown DNI still comes back as 200 with success false, so the text is the
            // provider's message, not LeerAsync's 404 text.
            Assert.Equal("No se encontro el DNI 99999999.", dni.errorTexto);
        }

        [Fact]
        public void TipoCambioConFechaNoValidaOSinTipoDejaLosFactoresEnCero()
        {
            Assert.Equal(0m, servicio.ObtenerTipoCambioSUNAT("2026-12-01").FactorCompra);
            Assert.Equal(0m, servicio.ObtenerTipoCambioSBS("25/12/2026").FactorVenta);
        }

        [Fact]
        public void RutaJSON_ObtenerDatosRUC_PorElHost()
        {
            // Disposing the host closes it and frees its port for later runs.
            using (ServiceHost host = Program.AbrirServicio())
            using (WebClient cliente = new WebClient { Encoding = Encoding.UTF8 })
            {
                cliente.Headers[HttpRequestHeader.ContentType] = "application/json";
                // The wrapped body's members Token and RUC are matched to the operation's
                // parameters by name.
                string respuesta = cliente.UploadString("http://127.0.0.1:8733/ConsultaSunat.svc/Obvifen/ObtenerDatosRUC", "{\"Token\": \"token\", \"RUC\": \"20512345671\"}");

                Assert.Equal("COMERCIAL ANDINA DEL PERU S.A.C.", (string)JObject.Parse(respuesta)["razonSocial"]);
            }
        }
    }
}
