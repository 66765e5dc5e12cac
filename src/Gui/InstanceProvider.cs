namespace Gui
{
   public  class InstanceProvider
    {
        public static T  GetInstance<T>(T instance) where T : System.Windows.Forms.Control, new ()
        {
            // A null or disposed control is replaced with a new T, so callers must keep the
            // returned value.
            if (instance == null || instance.IsDisposed)
            { 
               return new T();
            }
                return instance;
        }
    }
}
