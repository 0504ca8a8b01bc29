/*
 * Shapes for deserializing Brandfetch responses: a search hit, a brand with its logos, and each
 * logo's image formats. BrandfetchAllLogoResponse pairs a list of search results with a
 * DocumentModel.
 */
namespace obsario.Model.Models.Invoices
{
    using System.Collections.Generic;

    public class BrandfetchAllLogoResponse
    {
        /// <summary>
        /// These property names are lower case, unlike the other classes here. The list holds
        /// BrandfetchSearchResult items, not BrandfetchLogo.
        /// </summary>
        public List<BrandfetchSearchResult> logos { get; set; }
        public DocumentModel document { get; set; }
    }

    public class BrandfetchImageFormat
    {
        public string Src { get; set; }
        public string Background { get; set; }
        public string Format { get; set; }
        public int? Height { get; set; }
        public int? Width { get; set; }
        public int? Size { get; set; }
    }

    public class BrandfetchLogo
    {
        public List<BrandfetchImageFormat> Formats { get; set; } = new List<BrandfetchImageFormat>();
        public string Theme { get; set; }
        public string Type { get; set; }
    }

    public class BrandfetchResult
    {
        public string Name { get; set; }
        public string Domain { get; set; }
        public float QualityScore { get; set; }
        public List<BrandfetchLogo> Logos { get; set; } = new List<BrandfetchLogo>();
    }

    public class BrandfetchSearchResult
    {
        public string BrandId { get; set; }
        public bool Claimed { get; set; }
        public string Domain { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        /// <summary>
        /// Newtonsoft maps the JSON key "_score" to Score. QualityScore below has no attribute and
        /// binds by its own name.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("_score")]
        public float Score { get; set; }
        public float QualityScore { get; set; }
    }
}
