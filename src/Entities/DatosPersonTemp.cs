/*
 * Describes JSON payload shapes that Newtonsoft.Json binds by key through JsonProperty attributes,
 * so a C# name may differ from the key it reads. Four envelopes carry person data in different
 * layouts: a flat record, a result object beside success and statusMessage, a Data object beside
 * success, and an ok flag wrapping a response that holds success, message and data. The last two
 * both end in DataPersona, so a change there affects both. ConsultaRUC_Api is a flat record with
 * several string lists, and Persona wraps an array of DatosPerson from the parent namespace.
 */
namespace WCFSunat.Entities
{

    using Newtonsoft.Json;


    /// <summary>
    /// Flat shape: every key sits at the top level, and there is no wrapper or success flag. A key
    /// missing from the JSON leaves its property null, because Newtonsoft only assigns members
    /// whose keys appear.
    /// </summary>
    public class ConsultaDNI_Api
    {
        /// <summary>
        /// The DNI is kept as a string, so leading zeros survive.
        /// </summary>
        [JsonProperty("dni")]
        public string DNI { get; set; }

        /// <summary>
        /// The C# names are PascalCase while the keys are camelCase. Only the attribute string has
        /// to match the JSON, so a property can be renamed freely, but changing its attribute stops
        /// the value from binding.
        /// </summary>
        [JsonProperty("apellidoPaterno")]
        public string ApellidoPaterno { get; set; }

        [JsonProperty("apellidoMaterno")]
        public string ApellidoMaterno { get; set; }

        [JsonProperty("nombres")]
        public string Nombres { get; set; }

        [JsonProperty("codVerifica")]
        public string CodigoVerificador { get; set; }
    }


    /// <summary>
    /// Wraps the person under the result key, with success and statusMessage beside it. The person
    /// data is read through resultadoDNI, which stays null when the reply has no result key.
    /// </summary>
    public class ConsultaDNI_Api02
    {
        /// <summary>
        /// resultadoDNI is a public field, not a property. Newtonsoft still binds it because of the
        /// attribute, but code that reflects only over properties will not see it.
        /// </summary>
        [JsonProperty("result")]
        public ResultadoAPIDNI resultadoDNI;

        /// <summary>
        /// success is held as a string rather than a bool, so any check on it is a text comparison
        /// in which spelling and casing matter.
        /// </summary>
        [JsonProperty("success")]
        public string Exito { get; set; }

        [JsonProperty("statusMessage")]
        public string Mensaje { get; set; }
    }


    /// <summary>
    /// Holds the same DataPersona record as the ok/response shape, but one level shallower: success
    /// and Data sit at the top.
    /// </summary>
    public class ConsultaDNI_Api03
    {
        [JsonProperty("success")]
        public string Success { get; set; }

        /// <summary>
        /// The key is written Data with a capital D, while DNIResponse uses data. Newtonsoft falls
        /// back to a case-insensitive match when reading, so either spelling binds.
        /// </summary>
        [JsonProperty("Data")]
        public DataPersona Data { get; set; }
    }


    /// <summary>
    /// Deepest envelope: the person is reached as response.Data. Both ok here and success inside
    /// the response are strings, so a reader has two flags to test, and either level stays null if
    /// its key is missing.
    /// </summary>
    public class ConsultaDNI_Api04
    {
        [JsonProperty("ok")]
        public string Ok { get; set; }

        [JsonProperty("response")]
        public DNIResponse response { get; set; }
    }


    /// <summary>
    /// Flat record whose multi-valued keys (telefonos, actEconomicas, cpPago, sistElectronica,
    /// cpeElectronico, padrones) bind to IList&lt;string&gt;. Newtonsoft fills each with a
    /// List&lt;string&gt;, and a key sent as a single string instead of an array makes
    /// deserialization throw rather than yield a one-item list.
    /// </summary>
    public class ConsultaRUC_Api
    {
        [JsonProperty("ruc")]
        public string RUC { get; set; }

        [JsonProperty("razonSocial")]
        public string RazonSocial { get; set; }

        [JsonProperty("nombreComercial")]
        public string NombreComercial { get; set; }

        /// <summary>
        /// Telefono is singular in C# but holds every entry of the telefonos array. An absent or
        /// null key leaves it null rather than empty, so code that iterates it needs a null check.
        /// </summary>
        [JsonProperty("telefonos")]
        public System.Collections.Generic.IList<string> Telefono { get; set; }

        [JsonProperty("tipo")]
        public string Tipo { get; set; }

        [JsonProperty("estado")]
        public string Estado { get; set; }

        [JsonProperty("condicion")]
        public string Condicion { get; set; }

        [JsonProperty("direccion")]
        public string Direccion { get; set; }

        [JsonProperty("departamento")]
        public string Departamento { get; set; }

        [JsonProperty("provincia")]
        public string Provincia { get; set; }

        [JsonProperty("distrito")]
        public string Distrito { get; set; }

        [JsonProperty("fechaInscripcion")]
        public string FechaInscripcion { get; set; }

        /// <summary>
        /// The attribute strings are the only link to the JSON. Editing sisEmsion or any other key
        /// here stops that value from binding and leaves the property null.
        /// </summary>
        [JsonProperty("sisEmsion")]
        public string SistemaEmision { get; set; }

        [JsonProperty("sisContabilidad")]
        public string SistemaContabilidad { get; set; }

        [JsonProperty("actExterior")]
        public string ActividadExterior { get; set; }

        [JsonProperty("actEconomicas")]
        public System.Collections.Generic.IList<string> ActividadEconomicas { get; set; }

        [JsonProperty("cpPago")]
        public System.Collections.Generic.IList<string> ComprobantePago { get; set; }

        [JsonProperty("sistElectronica")]
        public System.Collections.Generic.IList<string> SistemaElectronico { get; set; }

        [JsonProperty("fechaEmisorFe")]
        public string FechaEmisionFE { get; set; }

        [JsonProperty("cpeElectronico")]
        public System.Collections.Generic.IList<string> CPEElectronico { get; set; }

        [JsonProperty("fechaPle")]
        public string FechaPLE { get; set; }

        [JsonProperty("padrones")]
        public System.Collections.Generic.IList<string> Padron { get; set; }

        [JsonProperty("fechaBaja")]
        public string FechaBaja { get; set; }

        [JsonProperty("profesion")]
        public string Profesion { get; set; }
    }


    /// <summary>
    /// Person record shared by ConsultaDNI_Api03 and DNIResponse. Keys are snake_case and every
    /// member is a string, so document numbers, heights and codes are kept as text with no numeric
    /// range enforced.
    /// </summary>
    public class DataPersona
    {
        [JsonProperty("tipo_doc")]
        public  string  TipoDocumento { get; set; }

        [JsonProperty("num_doc")]
        public  string  NumeroDocumento { get; set; }

        [JsonProperty("gvotacion")]
        public string GrupoVotacion { get; set; }

        [JsonProperty("nombres")]
        public string Nombres { get; set; }

        [JsonProperty("apellido_paterno")]
        public string ApellidoPaterno { get; set; }

        [JsonProperty("apellido_materno")]
        public string ApellidoMaterno { get; set; }

        [JsonProperty("apellido_matrimonio")]
        public string ApellidoMatrimonio { get; set; }

        [JsonProperty("fecha_nacimiento")]
        public string FechaNacimiento { get; set; }

        [JsonProperty("estatura")]
        public string Estatura { get; set; }

        [JsonProperty("estado_civil")]
        public string EstadoCivil { get; set; }

        [JsonProperty("sexo")]
        public string Sexo { get; set; }

        [JsonProperty("genero")]
        public string Genero { get; set; }

        [JsonProperty("grado_instruccion")]
        public string GradoInstruccion { get; set; }

        [JsonProperty("cod_restriccion")]
        public string CodigoRestriccion { get; set; }

        [JsonProperty("donante")]
        public string Donante { get; set; }

        [JsonProperty("restriccion")]
        public string Restriccion { get; set; }

        [JsonProperty("gra_restriccion")]
        public string GradoRestriccion { get; set; }

        [JsonProperty("cancelacion")]
        public string Cancelacion { get; set; }

        [JsonProperty("tipo_ficha")]
        public string TipoFicha { get; set; }

        [JsonProperty("tipo_ficha_imagen")]
        public string TipoFichaImagen { get; set; }

        [JsonProperty("num_imagen")]
        public string NumeroImagen { get; set; }

        [JsonProperty("fecha_emision")]
        public string FechaEmision { get; set; }

        [JsonProperty("fecha_inscripcion")]
        public string FechaInscripcion { get; set; }

        [JsonProperty("fecha_caducidad")]
        public string FechaCaducidad { get; set; }

        [JsonProperty("codigo_postal")]
        public string CodigoPostal { get; set; }

        /// <summary>
        /// direccion holds the full address text, while the dir_ members below hold its parts.
        /// Nothing here builds one from the other, so they can disagree.
        /// </summary>
        [JsonProperty("direccion")]
        public string Direccion { get; set; }

        [JsonProperty("dir_tipo")]
        public string DireccionTipo { get; set; }

        [JsonProperty("dir_nombre")]
        public string DireccionNombre { get; set; }

        [JsonProperty("dir_num")]
        public  string  DireccionNumero { get; set; }

        [JsonProperty("dir_urb")]
        public string DireccionUrbanizacion { get; set; }

        [JsonProperty("dir_bloque")]
        public string DireccionBloque { get; set; }

        [JsonProperty("dir_dpto_piso")]
        public string DireccionPiso { get; set; }

        [JsonProperty("dir_etapa")]
        public string DireccionEtapa { get; set; }

        [JsonProperty("dir_manzana")]
        public string DireccionManzana { get; set; }

        [JsonProperty("dir_lote")]
        public string DireccionLote { get; set; }

        /// <summary>
        /// Each address level, from district up to continent, has a _desc key bound to a name
        /// member and a plain key bound to a ...Codigo member.
        /// </summary>
        [JsonProperty("ubi_dir_dist_desc")]
        public string DireccionDistrito { get; set; }

        [JsonProperty("ubi_dir_prov_desc")]
        public string DireccionProvincia { get; set; }

        [JsonProperty("ubi_dir_depa_desc")]
        public string DireccionDepartamento { get; set; }

        [JsonProperty("ubi_dir_pais_desc")]
        public string DireccionPais { get; set; }

        [JsonProperty("ubi_dir_cont_desc")]
        public string DireccionContinente { get; set; }

        [JsonProperty("ubi_dir_dist")]
        public string DireccionDistritoCodigo { get; set; }

        [JsonProperty("ubi_dir_prov")]
        public string DireccionProvinciaCodigo { get; set; }

        [JsonProperty("ubi_dir_depa")]
        public string DireccionDepartamentoCodigo { get; set; }

        [JsonProperty("ubi_dir_pais")]
        public string DireccionPaisCodigo { get; set; }

        [JsonProperty("ubi_dir_cont")]
        public string DireccionContinenteCodigo { get; set; }

        /// <summary>
        /// Birthplace has descriptions up to continent but codes only for district, province and
        /// department, stored in the NacimientoUbigeo members.
        /// </summary>
        [JsonProperty("ubi_nac_dist_desc")]
        public string NacimientoDistrito { get; set; }

        [JsonProperty("ubi_nac_prov_desc")]
        public string NacimientoProvincia { get; set; }

        [JsonProperty("ubi_nac_depa_desc")]
        public string NacimientoDepartamento { get; set; }

        [JsonProperty("ubi_nac_pais_desc")]
        public string NacimientoPais { get; set; }

        [JsonProperty("ubi_nac_cont_desc")]
        public string NacimientoContinente { get; set; }

        [JsonProperty("ubi_nac_dist")]
        public string NacimientoUbigeoDistrito { get; set; }

        [JsonProperty("ubi_nac_prov")]
        public string NacimientoUbigeoProvincia { get; set; }

        [JsonProperty("ubi_nac_depa")]
        public string NacimientoUbigeoDepartamento { get; set; }

        /// <summary>
        /// Father, mother and declarant each repeat the same set of fields: full name, name, three
        /// surnames, document type and number.
        /// </summary>
        [JsonProperty("padre_nombre_completo")]
        public string PadreNombreCompleto { get; set; }

        [JsonProperty("padre_nombre")]
        public string PadreNombre { get; set; }

        [JsonProperty("padre_apellido_paterno")]
        public string PadreApellidoPaterno { get; set; }

        [JsonProperty("padre_apellido_materno")]
        public string PadreApellidoMaterno { get; set; }

        [JsonProperty("padre_apellido_matrimonio")]
        public string PadreApellidoMatrimonio { get; set; }

        [JsonProperty("padre_tipo_doc")]
        public string PadreTipoDocumento { get; set; }

        [JsonProperty("padre_num_doc")]
        public string PadreNumeroDocumento { get; set; }

        [JsonProperty("madre_nombre_completo")]
        public string MadreNombreCompleto { get; set; }

        [JsonProperty("madre_nombre")]
        public string MadreNombre { get; set; }

        [JsonProperty("madre_apellido_paterno")]
        public string MadreApellidoPaterno { get; set; }

        [JsonProperty("madre_apellido_materno")]
        public string MadreApellidoMaterno { get; set; }

        [JsonProperty("madre_apellido_matrimonio")]
        public string MadreApellidoMatrimonio { get; set; }

        [JsonProperty("madre_tipo_doc")]
        public string MadreTipoDocumento { get; set; }

        [JsonProperty("madre_num_doc")]
        public string MadreNumeroDocumento { get; set; }

        [JsonProperty("declarante_nombre_completo")]
        public string DeclaranteNombreCompleto { get; set; }

        [JsonProperty("declarante_nombre")]
        public string DeclaranteNombre { get; set; }

        [JsonProperty("declarante_apellido_paterno")]
        public string DeclaranteApellidoPaterno { get; set; }

        [JsonProperty("declarante_apellido_materno")]
        public string DeclaranteApellidoMaterno { get; set; }

        [JsonProperty("declarante_apellido_matrimonio")]
        public string DeclaranteApellidoMatrimonio { get; set; }

        [JsonProperty("declarante_tipo_doc")]
        public string DeclaranteTipoDocumento { get; set; }

        [JsonProperty("declarante_num_doc")]
        public string DeclaranteNumeroDocumento { get; set; }

        [JsonProperty("mejor_huella_der")]
        public string MejorHuellaDerecha { get; set; }

        [JsonProperty("mejor_huella_izq")]
        public string MejorHuellaIzquierda { get; set; }

        /// <summary>
        /// Death place has descriptions only, with no code members, unlike the address and
        /// birthplace groups.
        /// </summary>
        [JsonProperty("fecha_fallecimiento")]
        public string FallecimientoFecha { get; set; }

        [JsonProperty("ubi_fallecimiento_dist_desc")]
        public string FallecimientoDistrito { get; set; }

        [JsonProperty("ubi_fallecimiento_prov_desc")]
        public string FallecimientoProvincia { get; set; }

        [JsonProperty("ubi_fallecimiento_depa_desc")]
        public string FallecimientoDepartamento { get; set; }

        [JsonProperty("ubi_fallecimiento_pais_desc")]
        public string FallecimientoPais { get; set; }

        [JsonProperty("ubi_fallecimiento_cont_desc")]
        public string FallecimientoContinente { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("telefono")]
        public string Telefono { get; set; }

        [JsonProperty("verificacion")]
        public string DigitoVerificacion { get; set; }

        /// <summary>
        /// foto, firma, huellai and huellad bind as plain strings with no size limit, so a large
        /// value is held whole in memory.
        /// </summary>
        [JsonProperty("foto")]
        public string Foto { get; set; }

        [JsonProperty("firma")]
        public string Firma { get; set; }

        [JsonProperty("huellai")]
        public string HuellaIzquierda { get; set; }

        [JsonProperty("huellad")]
        public string HuellaDerecha { get; set; }
    }


    /// <summary>
    /// Inner object of ConsultaDNI_Api04. Its own success and message sit beside the person under
    /// data; when the reply has no data key, Data stays null while message may still be set.
    /// </summary>
    public class DNIResponse
    {
        [JsonProperty("success")]
        public string Success { get; set; }

        [JsonProperty("message")]
        public string message { get; set; }

        [JsonProperty("data")]
        public DataPersona Data { get; set; }
    }


    /// <summary>
    /// Wraps the DatosPerson key as an array. The element type resolves to the class in the parent
    /// WCFSunat namespace, and a missing key leaves the array null rather than empty.
    /// </summary>
    public class Persona
    {
        [JsonProperty("DatosPerson")]
        public DatosPerson[] DatosPerson { get; set; }
    }


    /// <summary>
    /// Person shape read by ConsultaDNI_Api02 under result. Its keys differ from the C# names:
    /// Nombre binds to Nombres, and Paterno, Materno and FechaNac bind to the longer names.
    /// </summary>
    public class ResultadoAPIDNI
    {
        [JsonProperty("DNI")]
        public string DNI { get; set; }

        [JsonProperty("Nombre")]
        public string Nombres { get; set; }

        [JsonProperty("Paterno")]
        public string ApellidoPaterno { get; set; }

        [JsonProperty("Materno")]
        public string ApellidoMaterno { get; set; }

        [JsonProperty("FechaNac")]
        public string FechaNacimiento { get; set; }

        /// <summary>
        /// Sexo is a string here but a long in DatosPerson, so moving a value between the two types
        /// needs a conversion.
        /// </summary>
        [JsonProperty("Sexo")]
        public string Sexo { get; set; }

        /// <summary>
        /// These three keys are lowercase while the other keys in this class start with a capital;
        /// with Newtonsoft's case-insensitive fallback, either casing binds.
        /// </summary>
        [JsonProperty("distrito")]
        public string Distrito { get; set; }

        [JsonProperty("provincia")]
        public string Provincia { get; set; }

        [JsonProperty("departamento")]
        public string Departamento { get; set; }
    }
}
