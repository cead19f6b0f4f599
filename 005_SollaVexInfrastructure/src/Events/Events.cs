using Prism.Events;
using SollaVex.Infrastructure.Payloads;
using Telerik.Windows.Controls;

namespace SollaVex.Infrastructure.Events
{
    /// <summary>
    /// A desktop alert to show (EventHelper.ShowError / ShowInfo).
    /// </summary>
    public class DesktopAlertEvent : PubSubEvent<DesktopAlertParameters>
    {
    }

    /// <summary>
    /// A plain text notice between views, e.g. a CommandEventType name or a dialog to open.
    /// </summary>
    public class CommonInfoEvent : PubSubEvent<string>
    {
    }

    /// <summary>
    /// A command about one protocol; the payload's Command is a CommandEventType name.
    /// </summary>
    public class ProtCommandEvent : PubSubEvent<ProtCommandPayload>
    {
    }

    /// <summary>
    /// The result of the documents editor.
    /// </summary>
    public class DocsEditorEvent : PubSubEvent<DocsEditorPayload>
    {
    }

    /// <summary>
    /// Commands carried by CommonInfoEvent and ProtCommandEvent, compared by name.
    /// </summary>
    public enum CommandEventType
    {
        DbRefresh,
        DbChenged,
        SetPrinted
    }
}
