/*
 * Message object holding a database file path, passed in at construction and publicly settable.
 */
namespace Dial.Tgl.Plugin.Gui.EventAggregation
{
    public  class ChangeDbRequest
    {
        public string NewDbFilePath { get; set; }

        public ChangeDbRequest(string newDbFilePath)
        {
            NewDbFilePath = newDbFilePath;
        }
    }
}
