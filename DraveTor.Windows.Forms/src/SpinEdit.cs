/*
 * Selects all of the spin editor's text when a mouse click is what gave it focus, so a
 * click-to-focus highlights the value instead of placing the caret.
 */
namespace DraveTor.Windows.Forms
{
    public class SpinEdit : DevExpress.XtraEditors.SpinEdit
    {
        private System.DateTime _timeGotFocus = System.DateTime.MinValue;
        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            _timeGotFocus = System.DateTime.Now;
        }
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // MinValue means no focus is pending; the timestamp is cleared after the first
            // mouse-up, so later clicks place the caret as usual.
            if (_timeGotFocus > System.DateTime.MinValue)
            {
                // Only a mouse-up within 100 ms of gaining focus counts as the focusing click.
                if ((System.DateTime.Now - _timeGotFocus).TotalMilliseconds < 100d)
                    DraveTor.Utilities.Util.InvokeIfNecessary(this, () =>
                    {
                        this.SelectAll();
                    });
                _timeGotFocus = System.DateTime.MinValue;
            }
        }
    }
}
