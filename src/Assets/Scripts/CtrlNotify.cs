/// <summary>
/// Forwards its stored button ID to the owning Ctrl's btnNotified, and does nothing when there is
/// no parent.
/// </summary>
public class CtrlNotify
{
    public int btnID;
    private Ctrl parentCtrl;

    public CtrlNotify(Ctrl ctrl, int id)
    {
        parentCtrl = ctrl;
        btnID = id;
    }

    public void ctrlNotified()
    {
        if (parentCtrl != null)
        {
            parentCtrl.btnNotified(btnID);
        }
    }
}
