// The requests of the modeless door form (NewForm.cs) and the holder that RequestHandler wakes the form through once a
// request has run; no file held them. Written from their callers: the form's buttons, the handler's switch and its
// finally block. Nothing in the add-in creates the form, so the holder keeps none until one is given.
namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public enum RequestId
    {
        None = 0,
        Delete,
        FlipLeftRight,
        FlipInOut,
        MakeLeft,
        MakeRight,
        TurnOut,
        TurnIn,
        Rotate
    }

    public class ApplicationModeless
    {
        public static ApplicationModeless Instance { get; } = new ApplicationModeless();

        public ModelessForm Form { get; set; }

        public void WakeFormUp()
        {
            Form?.WakeUp();
        }
    }
}
