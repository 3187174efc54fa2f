using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace WCFSunat.Clases
{
    // Reconstruye el codigo de ubigeo (INEI, 6 digitos) a partir de las lineas de
    // domicilio que devuelve el portal de RUC de la SUNAT, mediante el catalogo
    // INEI que se incrusta en la aplicacion como App_Data/ubigeo.json.
    //
    // Formato esperado de la direccion:
    //   <base> <Departamento> - <Provincia> - <Distrito>
    // y se busca el codigo en el catalogo jerarquico Departamento > Provincia > Distrito.
    public static class UbigeoHelper
    {
        private const string RecursoCatalogo = "WCFSunat.App_Data.ubigeo.json";

        // Tope de palabras que se prueban como nombre de departamento.
        private const int MaxPalabrasDepartamento = 5;

        /// <summary>
        /// Lazy caches an exception thrown by Cargar, so a missing or bad resource makes every
        /// later lookup fail. The callers swallow that failure.
        /// </summary>
        private static readonly Lazy<Catalogo> _catalogo = new Lazy<Catalogo>(Cargar);

        private class FilaUbigeo
        {
            [JsonProperty("c")] public string Codigo { get; set; }
            [JsonProperty("d")] public string Departamento { get; set; }
            [JsonProperty("p")] public string Provincia { get; set; }
            [JsonProperty("t")] public string Distrito { get; set; }
        }

        private class Catalogo
        {
            public Dictionary<string, FilaUbigeo> PorNivel;      // d|p|t
            public Dictionary<string, FilaUbigeo> PorProvDist;   // p|t  (solo unicos)
            public Dictionary<string, FilaUbigeo> PorDepaDist;   // d|t  (solo unicos)
            public Dictionary<string, string> Departamentos;     // clave -> nombre oficial INEI
        }

        /// <summary>
        /// Separa la direccion fiscal en el codigo de ubigeo y sus componentes.
        /// El distrito es lo que sigue al ultimo separador y la provincia lo que esta entre
        /// el penultimo y el ultimo. El departamento se reconoce contra el catalogo tomando
        /// hasta las 5 ultimas palabras anteriores al penultimo separador; lo que queda
        /// delante es la direccion base.
        /// </summary>
        public static UbigeoParseado ParsearDireccion(string direccion)
        {
            UbigeoParseado r = new UbigeoParseado();
            try
            {
                if (string.IsNullOrEmpty(direccion))
                    return r;

                string texto = ColapsarEspacios(direccion);
                if (texto.Length == 0)
                    return r;
                r.DireccionBase = texto;

                // A hyphen counts as a separator only with whitespace on at least one side, so a
                // hyphen inside a word is not split. Example: "AV. LIMA 123 LIMA - LIMA -
                // MIRAFLORES" gives district MIRAFLORES, province LIMA and "AV. LIMA 123 LIMA"
                // before them.
                MatchCollection separadores = Regex.Matches(texto, @"\s+-\s*|\s*-\s+");
                // With fewer than two separators, only the collapsed text comes back, as the base
                // address, with no code.
                if (separadores.Count < 2)
                    return r;

                Match matchUltimo = separadores[separadores.Count - 1];
                Match matchPenultimo = separadores[separadores.Count - 2];

                int inicioProvincia = matchPenultimo.Index + matchPenultimo.Length;
                int inicioDistrito = matchUltimo.Index + matchUltimo.Length;

                string distrito = texto.Substring(inicioDistrito).Trim();
                string provincia = texto.Substring(inicioProvincia, matchUltimo.Index - inicioProvincia).Trim();
                // Separators before the last two stay inside this text and end up in the base
                // address.
                string anterior = texto.Substring(0, matchPenultimo.Index).Trim();

                if (distrito.Length == 0 || provincia.Length == 0)
                    return r;

                Catalogo catalogo = _catalogo.Value;

                // Reconocimiento de departamento contra el catalogo: se prueban primero
                // las secuencias mas largas de palabras finales.
                string departamentoNombre = null;
                string direccionBase = anterior;
                string[] palabrasAnteriores = anterior.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                // Longer word runs are tried first, so "PROV CONST DEL CALLAO" matches whole
                // instead of leaving "PROV CONST DEL" in the base address. With the example,
                // "LIMA" matches at one word and the base is "AV. LIMA 123".
                for (int palabras = Math.Min(MaxPalabrasDepartamento, palabrasAnteriores.Length); palabras >= 1 && departamentoNombre == null; palabras--)
                {
                    string candidato = string.Join(" ", palabrasAnteriores, palabrasAnteriores.Length - palabras, palabras);
                    string nombreOficial;
                    if (catalogo.Departamentos.TryGetValue(Canonizar(candidato), out nombreOficial))
                    {
                        departamentoNombre = candidato;
                        direccionBase = string.Join(" ", palabrasAnteriores, 0, palabrasAnteriores.Length - palabras).Trim();
                    }
                }

                // Busqueda con fallback: primero la fila exacta Departamento > Provincia
                // > Distrito; luego por provincia+distrito o departamento+distrito si
                // el par es unico en el catalogo.
                FilaUbigeo fila = BuscarFila(catalogo, departamentoNombre, provincia, distrito);

                // With neither a department nor a row, the result has only the full text as the
                // base address.
                if (fila == null && departamentoNombre == null)
                    return r;

                // A recognised department keeps its spelling from the address. Otherwise the name
                // comes from the row found through a unique pair.
                r.Departamento = departamentoNombre ?? fila.Departamento;
                r.Provincia = provincia;
                r.Distrito = distrito;
                // The department can be recognised while no row matches, and then the code is
                // empty.
                r.Codigo = fila != null ? fila.Codigo : "";
                r.DireccionBase = direccionBase;
            }
            catch
            {
                // Ante cualquier error se devuelve lo obtenido hasta ese punto.
            }
            return r;
        }

        /// <summary>
        /// Codigo INEI del distrito Departamento > Provincia > Distrito del catalogo,
        /// o cadena vacia si no existe.
        /// </summary>
        public static string BuscarCodigo(string departamento, string provincia, string distrito)
        {
            try
            {
                FilaUbigeo fila = BuscarFila(_catalogo.Value, departamento, provincia, distrito);
                return fila != null ? fila.Codigo : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Fallbacks go from most to least specific. The pair dictionaries hold only pairs that
        /// occur once in the catalogue, so they never pick between rivals.
        /// </summary>
        private static FilaUbigeo BuscarFila(Catalogo catalogo, string departamento, string provincia, string distrito)
        {
            FilaUbigeo fila = null;
            if (!string.IsNullOrEmpty(distrito))
            {
                if (!string.IsNullOrEmpty(departamento) && !string.IsNullOrEmpty(provincia))
                    catalogo.PorNivel.TryGetValue(Clave(departamento, provincia, distrito), out fila);

                if (fila == null && !string.IsNullOrEmpty(provincia))
                    catalogo.PorProvDist.TryGetValue(Clave(provincia, distrito), out fila);

                if (fila == null && !string.IsNullOrEmpty(departamento))
                    catalogo.PorDepaDist.TryGetValue(Clave(departamento, distrito), out fila);
            }
            return fila;
        }

        private static Catalogo Cargar()
        {
            List<FilaUbigeo> filas;
            // The name must equal the default namespace plus the folder path of the embedded file,
            // or this throws.
            using (Stream stream = typeof(UbigeoHelper).Assembly.GetManifestResourceStream(RecursoCatalogo))
            {
                if (stream == null)
                    throw new InvalidOperationException("No se encontro el recurso incrustado " + RecursoCatalogo + ".");
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true))
                    filas = JsonConvert.DeserializeObject<List<FilaUbigeo>>(reader.ReadToEnd());
            }

            // Diccionarios con claves canonizadas (mayusculas sin tildes, puntuacion
            // normalizada), para que el texto de la SUNAT empate con el catalogo a
            // pesar de tildes y puntuacion no uniformes.
            Catalogo catalogo = new Catalogo
            {
                PorNivel = new Dictionary<string, FilaUbigeo>(StringComparer.Ordinal),
                // Los pares provincia>distrito y departamento>distrito no son unicos:
                // los duplicados se retiran para que el fallback no resuelva por un
                // codigo equivocado.
                PorProvDist = new Dictionary<string, FilaUbigeo>(StringComparer.Ordinal),
                PorDepaDist = new Dictionary<string, FilaUbigeo>(StringComparer.Ordinal),
                // Departamento canonizado -> nombre oficial del catalogo INEI.
                Departamentos = new Dictionary<string, string>(StringComparer.Ordinal)
            };

            HashSet<string> provDistDuplicados = new HashSet<string>(StringComparer.Ordinal);
            HashSet<string> depaDistDuplicados = new HashSet<string>(StringComparer.Ordinal);

            foreach (FilaUbigeo fila in filas)
            {
                // If two rows share the same three names, the later row wins.
                catalogo.PorNivel[Clave(fila.Departamento, fila.Provincia, fila.Distrito)] = fila;

                string clavePD = Clave(fila.Provincia, fila.Distrito);
                // The first row stays in the dictionary until after the loop. Removing it here
                // would let a third row add the key back as if it were unique.
                if (catalogo.PorProvDist.ContainsKey(clavePD))
                    provDistDuplicados.Add(clavePD);
                else
                    catalogo.PorProvDist[clavePD] = fila;

                string claveDD = Clave(fila.Departamento, fila.Distrito);
                if (catalogo.PorDepaDist.ContainsKey(claveDD))
                    depaDistDuplicados.Add(claveDD);
                else
                    catalogo.PorDepaDist[claveDD] = fila;

                catalogo.Departamentos[Canonizar(fila.Departamento)] = fila.Departamento;
            }

            // Solo los pares unicos pueden servir de ancla.
            foreach (string clave in provDistDuplicados)
                catalogo.PorProvDist.Remove(clave);
            foreach (string clave in depaDistDuplicados)
                catalogo.PorDepaDist.Remove(clave);

            catalogo.Departamentos["PROV CONST DEL CALLAO"] = "CALLAO";
            catalogo.Departamentos["PROVINCIA CONSTITUCIONAL DEL CALLAO"] = "CALLAO";

            return catalogo;
        }

        /// <summary>
        /// Example: ("Lima", "Lima", "Miraflores") gives "LIMA|LIMA|MIRAFLORES".
        /// </summary>
        private static string Clave(params string[] partes)
        {
            string[] canon = new string[partes.Length];
            for (int i = 0; i < partes.Length; i++)
                canon[i] = Canonizar(partes[i]);
            return string.Join("|", canon);
        }

        // Forma canonica: sin diacriticos y en mayusculas, la puntuacion se
        // normaliza a espacio y los espacios se colapsan. Las dos formas con que
        // la SUNAT nombra al Callao se unifican en "CALLAO".
        private static string Canonizar(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return "";
            // Upper-casing happens before marks are stripped. Punctuation becomes a space, so
            // "PROV. CONST." and "PROV CONST" canonize the same.
            string canonizado = ColapsarEspacios(Regex.Replace(QuitarDiacriticos(texto.ToUpperInvariant()), @"[.,;:]", " "));
            if (canonizado == "PROV CONST DEL CALLAO" || canonizado == "PROVINCIA CONSTITUCIONAL DEL CALLAO")
                return "CALLAO";
            return canonizado;
        }

        private static string QuitarDiacriticos(string texto)
        {
            // FormD splits "Á" into "A" plus a combining mark, which is dropped. "Ñ" becomes "N"
            // the same way, so names that differ only in that letter collide.
            string descompuesto = texto.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder(descompuesto.Length);
            foreach (char caracter in descompuesto)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(caracter) != UnicodeCategory.NonSpacingMark)
                    sb.Append(caracter);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        private static string ColapsarEspacios(string texto)
        {
            return Regex.Replace(texto, @"\s+", " ").Trim();
        }
    }
}
