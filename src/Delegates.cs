/*
 * Declares the callback type used to report an ErrorInfo to listeners.
 */
namespace DCmALink
{
    public delegate void NotifyErrorDelegate(ErrorInfo error);
}
