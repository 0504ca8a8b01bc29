using drasaVik.Resources.Localizable;
using obsario.Resources;
using Xunit;

namespace obsario.Tests.Resources;

public class ResourceTests
{
    // Without the embedded neutral resources the designer properties throw MissingManifestResourceException
    // and the provider answers "Missing translation".
    [Fact]
    public void Strings_resolve_from_the_embedded_neutral_resources()
    {
        Assert.Equal("NetworkUnreachable", ErrorMessages.NetworkUnreachable);
        Assert.Equal("ZIPCODE", obsarioApp.ZIPCODE);
        Assert.Equal("EmailSent", new LocalizableResourceProvider(typeof(obsarioFront)).GetString("EmailSent", "fr"));
    }
}
