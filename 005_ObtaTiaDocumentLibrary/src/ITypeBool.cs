/*
 * Small contracts for splash status text and for an enableable value that can carry operator and
 * unit codes.
 */
namespace ObtaTia.DocumentLibrary
{
    public interface ISplashForm
    {
        void SetStatusInfo(string NewStatusInfo);
    }

    public interface ITypeBool
    {
        bool Enabled { get; set; }
        object Value { get; set; }
    }

    public interface ITypeBoolOp : ITypeBool
    {
        int Operator { get; set; }
        int Unit { get; set; }
    }
}
