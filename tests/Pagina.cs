using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace P_Taller3.Tests
{
    // Una pagina del sitio arrancado con ./start.sh, usada como la usa un navegador:
    // cada clic envia de vuelta los campos ocultos y los cuadros habilitados, mas el boton, que ha de estar habilitado.
    public class Pagina
    {
        static readonly HttpClient Http = new HttpClient { BaseAddress = new System.Uri("http://localhost:8080/") };
        readonly string url;
        string html;

        public Pagina(string url)
        {
            this.url = url;
            html = Http.GetStringAsync(url).Result;
        }

        public Pagina Click(string button, params (string Box, string Text)[] boxes)
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
            {
                var attributes = new Dictionary<string, string>();
                foreach (Match a in Regex.Matches(input.Value, "(\\w+)=\"([^\"]*)\""))
                    attributes[a.Groups[1].Value] = WebUtility.HtmlDecode(a.Groups[2].Value);
                Xunit.Assert.False(attributes["name"] == button && attributes.ContainsKey("disabled"), button + " deshabilitado");
                if (!attributes.ContainsKey("disabled") && attributes["type"] != "submit")
                    form[attributes["name"]] = attributes.GetValueOrDefault("value", "");
            }
            foreach (var (box, text) in boxes)
                form[box] = text;
            form[button] = "x";
            var answer = Http.PostAsync(url, new FormUrlEncodedContent(form)).Result;
            html = answer.Content.ReadAsStringAsync().Result;
            answer.EnsureSuccessStatusCode();
            return this;
        }

        // El texto de una etiqueta (span) o de una tabla, sin marcas.
        public string Text(string id)
        {
            var m = Regex.Match(html, "<(span|table)[^>]*id=\"" + id + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
            return WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(m.Groups[2].Value, "<[^>]+>", " "), "\\s+", " ").Trim());
        }
    }
}
