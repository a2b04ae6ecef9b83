/*
 * Supplies the iOS Facebook implementation by fetching an IOSFacebook component from
 * FBComponentFactory, adding one if none exists.
 */
namespace Facebook
{
    using Facebook;
    using System.Runtime.CompilerServices;

    public class IOSFacebookLoader : FB.CompiledFacebookLoader
    {
        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew);
            }
        }
    }
}
