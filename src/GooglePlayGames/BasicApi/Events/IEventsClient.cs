using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Events client used to retrieve and increment Events
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Liest die Liste aller Ereignisse, die für den Aufrufer sichtbar sind, ohne die Definitionen zu lesen.
        /// </summary>
        /// <param name="source">Datenquelle (z. B. lokaler Cache vs. Netzwerk)</param>
        /// <param name="callback">
        /// Rückruf wird am Ende der Vorgang abgeschlossen identifiziert, abhängig von der
        /// DataSource, die aus dem Cache gelesen wurde, und welche Daten, die zuletzt auf dem Datenträger
        /// gespeichertem wurde, sowie bevorzugte Daten von
        /// Netzwerk gelesen werden kann.
        /// </param>
        void FetchAllEvents(
            DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Liest die Ereignisdefinition.
        /// </summary>
        /// <param name="source">Datenquelle (z. B. lokaler Cache vs. Netzwerk)</param>
        /// <param name="eventId">Die ID des Ereignisses.</param>
        /// <param name="callback">Rückruf wird nach Abschluss des Vorgangs aufgerufen.</param>
        void FetchEvent(
            DataSource source,
            string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Erhöht das angegebene Ereignis.
        /// </summary>
        /// <param name="eventId">Die ID des Ereignisses, das erhöht werden soll.</param>
        /// <param name="stepsToIncrement">Schritte zum Erhöhen des Ereignissen.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
