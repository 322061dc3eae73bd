namespace Comp
{
    /// <summary>
    /// Quantity to issue from one stock row: the same dialog as DialogMove (the row, Num up to
    /// AvailableQty), under its own title. After ShowDialog returns OK, the caller reads Num.
    /// </summary>
    public class FormOutput : DialogMove
    {
        public FormOutput(ClassComponentEx newComp) : base(newComp)
        {
            this.Text = ClassLoc.St("Отпуск компонента|Component Issue");
        }
    }
}
