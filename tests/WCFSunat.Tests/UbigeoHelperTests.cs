/*
 * Fixes the expected results of UbigeoHelper: ParsearDireccion splits an address ending in "... -
 * ... - DISTRITO" into ubigeo code, names and street part, and BuscarCodigo looks up a code from
 * three names.
 */
using WCFSunat.Clases;
using Xunit;

namespace WCFSunat.Tests
{
    public class UbigeoHelperTests
    {
        [Fact]
        public void ParsearDireccion_SeparaCodigoNombresYDireccionBase()
        {
            UbigeoParseado r = UbigeoHelper.ParsearDireccion("AV. JOSE PARDO 123 LIMA - LIMA - MIRAFLORES");

            Assert.Equal("150122", r.Codigo);
            Assert.Equal("LIMA", r.Departamento);
            Assert.Equal("LIMA", r.Provincia);
            Assert.Equal("MIRAFLORES", r.Distrito);
            Assert.Equal("AV. JOSE PARDO 123", r.DireccionBase);
        }

        [Fact]
        public void ParsearDireccion_ReconoceElCallaoEntero()
        {
            // A department name with spaces and dots must be taken whole, not just its last word
            // before the dash.
            UbigeoParseado r = UbigeoHelper.ParsearDireccion("AV. GUARDIA CHALACA 1500 PROV. CONST. DEL CALLAO - CALLAO - BELLAVISTA");

            Assert.Equal("070102", r.Codigo);
            Assert.Equal("PROV. CONST. DEL CALLAO", r.Departamento);
            Assert.Equal("AV. GUARDIA CHALACA 1500", r.DireccionBase);
        }

        [Fact]
        public void ParsearDireccion_SinDepartamentoUsaElParProvinciaDistritoUnico()
        {
            // The street sits before the first dash and no department is written. The province and
            // district pair must be unique enough to give department AYACUCHO and code 050101.
            UbigeoParseado r = UbigeoHelper.ParsearDireccion("JR. 28 DE JULIO 245 - HUAMANGA - AYACUCHO");

            Assert.Equal("050101", r.Codigo);
            Assert.Equal("AYACUCHO", r.Departamento);
            Assert.Equal("JR. 28 DE JULIO 245", r.DireccionBase);
        }

        [Fact]
        public void ParsearDireccion_ConMenosDeDosSeparadoresSoloDevuelveLaDireccionBase()
        {
            // With a single dash only DireccionBase is filled, trimmed and with doubled inner
            // spaces collapsed.
            UbigeoParseado r = UbigeoHelper.ParsearDireccion("  AV.  JOSE PARDO 123 - MIRAFLORES ");

            Assert.Equal("AV. JOSE PARDO 123 - MIRAFLORES", r.DireccionBase);
            Assert.Null(r.Codigo);
            Assert.Null(r.Distrito);
        }

        [Fact]
        public void BuscarCodigo_IgnoraMayusculasYTildes()
        {
            Assert.Equal("150113", UbigeoHelper.BuscarCodigo("Lima", "lima", "Jesús María"));
            // An unknown combination gives "", not null, unlike Codigo from ParsearDireccion.
            Assert.Equal("", UbigeoHelper.BuscarCodigo("LIMA", "LIMA", "YANAHUARA"));
        }
    }
}
