using RazorLight;
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Renders the Razor mail and notification templates (RazorLight) and turns HTML into text.
    /// </summary>
    public static class RazorTemplateEngine
    {
        private static readonly Lazy<RazorLightEngine> Engine = new Lazy<RazorLightEngine>(() =>
            new RazorLightEngineBuilder()
                .UseNoProject()
                .SetOperatingAssembly(typeof(RazorTemplateEngine).Assembly)
                .UseMemoryCachingProvider()
                .Build());

        /// <summary>
        /// The template rendered with the model (@Model.X). An empty template stays as it is.
        /// </summary>
        public static string RazorParse(this string template, object model)
        {
            if (string.IsNullOrEmpty(template))
                return template;
            // A compiled template is cached by its text and the model's type.
            var key = model.GetType().FullName + ":" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(template)));
            return Engine.Value.CompileRenderStringAsync(key, template, model).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The text of an HTML fragment: tags removed, line breaks for br and closing block tags,
        /// entities decoded, blank lines dropped.
        /// </summary>
        public static string HTMLStripper(this string html)
        {
            if (string.IsNullOrEmpty(html))
                return html;
            var text = Regex.Replace(html, @"<\s*br\s*/?\s*>|</\s*(p|div|tr|li|h[1-6])\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", string.Empty);
            text = WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, @"[ \t]*\n\s*", "\n");
            return text.Trim();
        }
    }
}
