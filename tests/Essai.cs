using Xunit;
[assembly: CollectionBehavior(DisableTestParallelization = true)]
namespace Jeu.Tests
{
    public class Essai
    {
        [Fact]
        public void Demarre()
        {
            System.Console.SetIn(new System.IO.StringReader("Max\n1\n"));
            System.IO.Directory.SetCurrentDirectory(System.AppDomain.CurrentDomain.BaseDirectory);
            System.IO.Directory.CreateDirectory("MasquesCollision");
            CLancementJeu l = new CLancementJeu();
            l.InitJeu();
            Assert.NotNull(CJeu.JeuEnCour);
            l.Dispose();
        }
    }
}
