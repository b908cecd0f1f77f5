namespace FenvaDex.Union
{
    /// <summary>
    /// Runs the action named by a button or menu item id.
    /// </summary>
    public interface IFunctionDispatcher
    {
        void FunctionDispatch(string itemNameId);
    }
}
