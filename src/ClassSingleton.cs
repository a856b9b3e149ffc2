/// <summary>
/// A plain (non-component) single instance, created on first use.
/// </summary>
public class ClassSingleton<T> where T : class, new()
{
    private static T mInstance;

    public static T Get
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new T();
            }
            return mInstance;
        }
    }
}
