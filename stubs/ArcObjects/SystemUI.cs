// Stand-in for ArcObjects (ESRI.ArcGIS.SystemUI): the command and tool interfaces the MiraVia add-ins implement.
namespace ESRI.ArcGIS.SystemUI
{
    public interface ICommand
    {
        int Bitmap { get; }
        string Caption { get; }
        string Category { get; }
        bool Checked { get; }
        bool Enabled { get; }
        int HelpContextID { get; }
        string HelpFile { get; }
        string Message { get; }
        string Name { get; }
        string Tooltip { get; }
        void OnClick();
        void OnCreate(object hook);
    }

    public interface ITool
    {
        int Cursor { get; }
        void OnMouseDown(int button, int shift, int x, int y);
        void OnMouseMove(int button, int shift, int x, int y);
        void OnMouseUp(int button, int shift, int x, int y);
        void OnDblClick();
        void OnKeyDown(int keyCode, int shift);
        void OnKeyUp(int keyCode, int shift);
        bool OnContextMenu(int x, int y);
        void Refresh(int hdc);
        bool Deactivate();
    }

    public interface ICommandSubType
    {
        int GetCount();
        void SetSubType(int SubType);
    }
}
