/*
 * Plain data holders with no logic, constructors or mapping attributes: a taxpayer record
 * (Resultado), the same record plus error and name fields (ResultadoRUC), a large person record
 * (ResultadoDNI) and a pair of exchange factors (ResultadoTipoCambio). Values arrive only through
 * the public setters. Anything left unset stays null, or 0 for the numeric members.
 */
namespace WCFSunat.Clases
{
    /// <summary>
    /// Every member is a string, dates included, so no date parsing or format check happens here
    /// and the text a setter receives is kept as is.
    /// </summary>
    public class Resultado
    {
        public  string  razonSocial { get; set; }
        public  string  tipoContribuyente { get; set; }
        public  string  tipoDocumento { get; set; }
        public  string  nombreComercial { get; set; }
        public  string  estadoContribuyente { get; set; }
        public  string  fechaInscripcion { get; set; }
        public  string  fechaInicioActividades { get; set; }
        public  string  fechaBaja { get; set; }
        public  string  condicionContribuyente { get; set; }
        public  string  direccion { get; set; }
        public  string  telefono { get; set; }
        public  string  afectoRUS { get; set; }
        public  string  agenteRetencion { get; set; }
        public  string  agentePercepcion { get; set; }
        public  string  buenContribuyente { get; set; }
    }
    /// <summary>
    /// Carries every Resultado field plus errorNumber and errorTexto. An unset errorNumber reads as
    /// 0, so a reader cannot tell an explicit 0 from a value never assigned.
    /// </summary>
    public class ResultadoRUC
    {
        public int errorNumber { get; set; }

        public string errorTexto { get; set; }

        public string razonSocial { get; set; }

        public string tipoContribuyente { get; set; }

        public string tipoDocumento { get; set; }

        public string nombreComercial { get; set; }

        public string estadoContribuyente { get; set; }

        public string fechaInscripcion { get; set; }

        public string fechaInicioActividades { get; set; }

        public string fechaBaja { get; set; }

        public string condicionContribuyente { get; set; }

        public string direccion { get; set; }

        public string telefono { get; set; }

        public string afectoRUS { get; set; }

        public string agenteRetencion { get; set; }

        public string agentePercepcion { get; set; }

        public string buenContribuyente { get; set; }

        /// <summary>
        /// These three name parts have no counterpart in Resultado, so copying between the two
        /// classes has to skip or fill them separately.
        /// </summary>
        public string apellidoPaterno { get; set; }

        public string apellidoMaterno { get; set; }

        public string nombres { get; set; }
    }
    /// <summary>
    /// Member names are PascalCase except errorNumber and errorTexto. With no mapping attributes,
    /// any name-based serializer uses these exact spellings, so renaming a property changes its
    /// wire name.
    /// </summary>
    public class ResultadoDNI
    {
        public string ApellidoMaterno { get; set; }
        
        public string ApellidoPaterno { get; set; }
        
        public string FechaNacimiento { get; set; }
        
        public string Nombres { get; set; }
        
        public int errorNumber { get; set; }
        
        public string errorTexto { get; set; }
        
        public string Sexo { get; set; }
        
        public string Direccion { get; set; }
        
        public string Departamento { get; set; }
        
        public string Provincia { get; set; }
        
        public string Distrito { get; set; }
        
        /// <summary>
        /// The code members Departamento, Provincia and Distrito sit beside separate ...Nombre
        /// members, so two values per level are held at once. Nothing here links them or checks
        /// that they agree.
        /// </summary>
        public string DepartamentoNombre { get; set; }
        
        public string ProvinciaNombre { get; set; }
        
        public string DistritoNombre { get; set; }
        
        public string Estatura { get; set; }
        
        public string EstadoCivil { get; set; }
        
        public string GradoInstruccion { get; set; }
        
        public string Donante { get; set; }

        public string FechaEmision { get; set; }

        public string FechaInscripcion { get; set; }

        public string FechaCaducidad { get; set; }

        public string NacimientoPais { get; set; }

        public string NacimientoDepartamento { get; set; }

        public string NacimientoProvincia { get; set; }

        public string NacimientoDistrito { get; set; }

        /// <summary>
        /// Birthplace has both descriptive members and these ...Codigo members, while the
        /// death-place members above are descriptive only.
        /// </summary>
        public string NacimientoDepartamentoCodigo { get; set; }

        public string NacimientoProvinciaCodigo { get; set; }

        public string NacimientoDistritoCodigo { get; set; }

        public string FallecimientoFecha { get; set; }

        public string FallecimientoPais { get; set; }

        public string FallecimientoDepartamento { get; set; }

        public string FallecimientoProvincia { get; set; }

        public string FallecimientoDistrito { get; set; }

        public string CorreoElectronico { get; set; }

        public string Telefono { get; set; }
        
        /// <summary>
        /// Father, mother and declarant each get a full-name member and separate name parts.
        /// Nothing here builds one from the others, so they can disagree.
        /// </summary>
        public string PadreNombreCompleto { get; set; }

        public string PadreNombre { get; set; }

        public string PadreApellidoPaterno { get; set; }

        public string PadreApellidoMaterno { get; set; }

        public string PadreApellidoMatrimonio { get; set; }

        public string PadreTipoDocumento { get; set; }

        public string PadreNumeroDocumento { get; set; }

        public string MadreNombreCompleto { get; set; }

        public string MadreNombre { get; set; }

        public string MadreApellidoPaterno { get; set; }

        public string MadreApellidoMaterno { get; set; }

        public string MadreApellidoMatrimonio { get; set; }

        public string MadreTipoDocumento { get; set; }

        public string MadreNumeroDocumento { get; set; }

        public string DeclaranteNombreCompleto { get; set; }

        public string DeclaranteNombre { get; set; }

        public string DeclaranteApellidoPaterno { get; set; }

        public string DeclaranteApellidoMaterno { get; set; }

        public string DeclaranteTipoDocumento { get; set; }

        public string DeclaranteNumeroDocumento { get; set; }

        public string DeclaranteApellidoMatrimonio { get; set; }

        public string DeclaranteVinculo { get; set; }

        public string MejorHuellaDerecha { get; set; }

        public string MejorHuellaIzquierda { get; set; }

        public string DocumentoSustentatorioTipo { get; set; }

        public string DocumentoSustentatorioNumero { get; set; }

        public string Edad { get; set; }

        /// <summary>
        /// Foto, Firma and the two Huella members are plain strings; this class applies no decoding
        /// or size limit to them.
        /// </summary>
        public string Foto { get; set; }

        public string Firma { get; set; }

        public string HuellaIzquierda { get; set; }

        public string HuellaDerecha { get; set; }
    }
    /// <summary>
    /// Uses decimal rather than double, so a factor such as 3.751 is stored exactly in base ten and
    /// arithmetic on factors avoids binary rounding. Both factors default to 0 when unset.
    /// </summary>
    public class ResultadoTipoCambio
    {
        public decimal FactorCompra { get; set; } 

        public decimal FactorVenta { get; set; } 
    }
}
