#pragma warning disable 1591

namespace obsario.Manager.Android {

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "1.0.0.0")]
  public class Resource {

    static Resource() {
      global::Android.Runtime.ResourceIdManager.UpdateIdValues();
    }
    
    public class Attribute {
      
      static Attribute() {
        global::Android.Runtime.ResourceIdManager.UpdateIdValues();
      }
      
      private Attribute() {
      }
    }
  }
}
#pragma warning restore 1591
