namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Interface which is connected with save document configuration
    /// </summary>
    public interface IDocumentConfigurationSaver
    {
        /// <summary>
        /// Saves the document configuration.
        /// </summary>
        /// <param name="documentConfiguration">The document configuration.</param>
        void SaveDocumentConfiguration(DocumentConfiguration documentConfiguration);
    }
}
