// Stands in for the obfuscator's start-up hook, which the protected classes call before they do anything. The checks
// it ran belong to the obfuscator and are not part of these sources, so there is nothing for it to run.

namespace Utilities
{
    public static class StaticHelper
    {
        public static void Execute()
        {
        }
    }
}

namespace CO5sEPhCP6SpH4XhV2
{
    public static class NJOADhoFiIhdt67r9V
    {
        public static void MjhV78fzeudoJ()
        {
        }

        public static void V3PmZpsz7HM6m()
        {
        }

        public static void YMefJXmzGS16H()
        {
        }
    }
}

namespace CicY7NeBLy9MlPLLBp
{
    public static class GdyWxruw2RUbrcicTA
    {
        public static void Placeholder()
        {
        }
    }
}

namespace FhjRoVx9jJr38onOyk
{
    public static class uT3m5E5QDkRCdANTvo
    {
        public static void YdnXn1PzLKAn1()
        {
        }
    }
}

namespace GaGE9laK7ZxRmmiKJN
{
    public static class StartupRunner
    {
        public static void KTyEgpoz8IjKa()
        {
        }
    }
}

namespace KQninn7pBoGuc1iA5H
{
    public static class H11OlOixaglvqEuJu0
    {
        public static void HaMBTGUzZqgZb()
        {
        }
    }
}

namespace OTsGk87ZUf2N7V2pHI
{
    public static class KcQsnbpxF0AFDw81uM
    {
        public static void mesgsl2zUq70o()
        {
        }
    }
}

namespace PkZNy5NHw5uv5Fw8mk
{
    public static class FZuIh5fXAJkFEPLJDX
    {
        public static void VgJpTACz8I8nc()
        {
        }
    }
}

namespace Q0nZanwnUL5wYFWhOp
{
    public static class yIQZO35m92xwyQZiBx
    {
        public static void wPlgpaLzwVUL7()
        {
        }
    }
}

namespace XTsQ9ELnSXMPTeaI3N
{
    public static class h87g2e6o0GZ3iEBKwE
    {
        public static void PUdQpLIzfAyM3()
        {
        }
    }
}

namespace cJxwT5Abi5ieaPFhYb
{
    public static class VGBw0HDkD6ecRxNgrT
    {
        public static void Jt1tlsvzvucvW()
        {
        }

        public static void MGMU28Kz5ijpF()
        {
        }

        public static void ixsO0SLzL0XhI()
        {
        }

        public static void j4vLAnVzKxTQv()
        {
        }
    }
}

namespace dvw5txASDw6MsNDaYD
{
    public static class ojWa1nmKlllXfaB19U
    {
        public static void cgrwCWhzGgWZ5()
        {
        }
    }
}

namespace oLur6s3UdHs8ajYfx7
{
    public static class YMam6TUT4Tf9deQdJ9
    {
        public static void NHGWhNuzajfpo()
        {
        }
    }
}

namespace pkjFnraPcfDCvU4IwX
{
    public static class CoreRunner
    {
        public static void mSZO1XszcbUYB()
        {
        }
    }
}

namespace pmgwQiltwNForuJGQ5
{
    public static class wAOwvysBJxnFYU2M3p
    {
        public static void vFeSqWZzs6Pfr()
        {
        }
    }
}

namespace puB12jyefpQ9jugtot
{
    public static class fjdX95jareGeew8UlP
    {
        public static void Hf770fczIGdkI()
        {
        }
    }
}

namespace rE4lpnT863QnijKQK5
{
    public static class hHEYokUTtehNq5ji0d
    {
        public static void CFsaSvGz7rNSF()
        {
        }

        public static void FDGoNDFz8cDHQ()
        {
        }

        public static void yjoOxXDzemsKk()
        {
        }
    }
}

namespace veSjDJMQqh1jJhi2AB
{
    public static class ModuleBootstrap
    {
        public static void molWQxhzSh50b()
        {
        }
    }
}
