namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.Text;
    using System.Xml.Serialization;
    using System.Globalization;
    using System.IO;
    using global::Alvemex.Platform.RestApi.Sdk.Common.Entities.LearningToolContent;

    /// <summary>
    /// Class provide extensions for platform learning tool content.
    /// </summary>
    public static class LearningToolContentHelper
    {
        /// <summary>
        /// Serialize all.
        /// </summary>
        /// <param name="content">The object to serialize.</param>
        /// <typeparam name="T">Type providing learning tool content.</typeparam>
        /// <returns>String containing learning tool content xml.</returns>
        public static string Serialize<T>(this T content) where T : BaseLearningToolContent
        {
            var result = new StringBuilder();
            // StringWriter reports UTF-16, so the XML declaration names utf-16 rather than utf-8.
            using (var stringWriter = new StringWriter(result, CultureInfo.InvariantCulture))
            {
                // The serializer is built from the static type T, not the runtime type, so the
                // root element and members follow T.
                var xmlSerializer = new XmlSerializer(typeof(T));
                xmlSerializer.Serialize(stringWriter, content);
            }

            return result.ToString();
        }

        /// <summary>
        /// Deserialize learning tool content.
        /// </summary>
        /// <typeparam name="T">Type providing learning tool content.</typeparam>
        /// <param name="content">Provide serialized string.</param>
        /// <returns>Desirialized learning tool content.</returns>
        public static T Deserialize<T>(this string content) where T : BaseLearningToolContent
        {
            var xmlSerializer = new XmlSerializer(typeof(T));
            var stringReader = new StringReader(content);
            // Malformed XML or a different root element makes Deserialize throw
            // InvalidOperationException.
            return (T)xmlSerializer.Deserialize(stringReader);
        }
    }
}
