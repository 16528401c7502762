/*
 * Holds the settable array of UI documents and an event for changes to it.
 */
using System;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Services
{
    public interface ITelvarenUIDocumentService
    {
		ITelvarenUIDocument[] UIDocuments { get;set;}
		event EventHandler UIDocumentsChanged;
    }
}
