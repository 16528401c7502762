// Stands in for the obfuscator's hidden string tables, which the shipped assemblies held as encrypted data and read back
// by index. That data is not part of these sources and is not decoded or replaced here: every table is empty, so each
// lookup gives null, and a caller that compares an argument with such a string never matches it.

namespace Security.Checks
{
    public static class AssemblyGuard
    {
        public static string LookupString(int index)
        {
            return null;
        }
    }
}

namespace Kp26Y9pRhjTkaDMbQf
{
    public static class lgvYpDQDLI7JGr2kAt
    {
        public static string UFI7dcPad(int index)
        {
            return null;
        }
    }
}

namespace WfLdpnpiGp80YAZgSO
{
    public static class W5bl4shtWuxVc6ChtC
    {
        public static string CweoCxHgb(int index)
        {
            return null;
        }
    }
}

namespace dg3ypDAonQcOidMs0w
{
    public static class WP6RZJql8gZrNhVA9v
    {
        public static string L3hoFlcqP6(int index)
        {
            return null;
        }
    }
}

namespace BcrySjFVrxUEJLiTCL
{
    public static class WuObjsGs4Xn3IXX9jn
    {
        public static string NyhOKG5fy7(int index)
        {
            return null;
        }
    }
}

namespace CEwAxgGExNtjfu69bZ
{
    public static class D6l4Rt19pDGc4vWfTb
    {
        public static string YTfBDSaTbk(int index)
        {
            return null;
        }
    }
}

namespace ClWj2lOjeesNJeOpZF
{
    public static class rb6H98NIu6nSkjWH00
    {
        public static string F3hRqJK1tJ(int index)
        {
            return null;
        }
    }
}

namespace FO9RXfco5vjap4Ubbe
{
    public static class aq8YLIy5eiPYrZeiGS
    {
        public static string zbLLFDQT5x(int index)
        {
            return null;
        }
    }
}

namespace KT21QAGN7kxaJMumRc
{
    public static class Fy3gKsY4NyBLf2nDUa
    {
        public static string lEijKivCva(int index)
        {
            return null;
        }
    }
}

namespace Ltk6St1lAmdSgi1K1N
{
    public static class KOk0CHnuuhvEvBuNRK
    {
        public static string KBRyAuIamd(int index)
        {
            return null;
        }
    }
}

namespace MFf5Xb2kkEf8k9fgKf
{
    public static class YWC5hJPy3vfNQ04cL5
    {
        public static string v3F0b04O5n(int index)
        {
            return null;
        }
    }
}

namespace Od6SvP52dmKIR0pLUE
{
    public static class BMJvwLIEkYIP7X1rmY
    {
        public static string PhvAaRfeOH(int index)
        {
            return null;
        }
    }
}

namespace PncirObKx986glt18x
{
    public static class DxMUxLA28Bh1m1bOo4
    {
        public static string A4Bkqfjdc(int index)
        {
            return null;
        }
    }
}

namespace SIcbichV7ivmgSB177
{
    public static class ResourceTable
    {
        public static string sWoZjXJSTk(int index)
        {
            return null;
        }
    }
}

namespace UCZ5ykmIXrr6PwMpsv
{
    public static class qVOPs6dHkDxI8XyR8G
    {
        public static string pi2meFEwPg(int index)
        {
            return null;
        }
    }
}

namespace UIeDiYr8pwPvaBNbI7
{
    public static class AZQeij5bcWo2xkxjHe
    {
        public static string wCyDbdrtu(int index)
        {
            return null;
        }
    }
}

namespace Vc8baZl13eflmvZyyX
{
    public static class ddVaYlqtotNeipDp61
    {
        public static string DkJ8Kc5fj(int index)
        {
            return null;
        }
    }
}

namespace XuKoFehNa83pfICRRp
{
    public static class gCxuv7cZA7LEngCWRC
    {
        public static string SqqB0s3fD(int index)
        {
            return null;
        }
    }
}

namespace Yvxckguy2Q9G3q37EA
{
    public static class U07d9HGPropZymCUnt
    {
        public static string m2J6DZOxfj(int index)
        {
            return null;
        }
    }
}

namespace acxlByb53jsUVkXjFn
{
    public static class RO5kyvslQhA5cfhDYX
    {
        public static string GLEccaXl5V(int index)
        {
            return null;
        }
    }
}

namespace btFy13pd5uf4WC4h18
{
    public static class kgbOBx7BanbFa22Hp9
    {
        public static string ol99ukmDA(int index)
        {
            return null;
        }
    }
}

namespace cHkhGkOHI5haREieIm
{
    public static class EVNNlkJeMhMeXh2rOL
    {
        public static string Vd6lytQeTV(int index)
        {
            return null;
        }
    }
}

namespace ci7vbWMVq5p4eNnv2V
{
    public static class FZC3vhKhJeEChuwSqf
    {
        public static string zKrphuh53o(int index)
        {
            return null;
        }
    }
}

namespace fDWS4vE97EZ8fMFLki
{
    public static class MenuResourceLookup
    {
        public static string kuPSZ9Eu98(int index)
        {
            return null;
        }
    }
}

namespace gJBqqUPIoOUv6xqPmw
{
    public static class ebSNI9qN06lbpaB4ht
    {
        public static string Ua07DSfB6G(int index)
        {
            return null;
        }
    }
}

namespace gMaV6fkXGpf8DnguJ9
{
    public static class kaArHWm3XeTSOjaGXm
    {
        public static string VUpCQ38dV(int index)
        {
            return null;
        }
    }
}

namespace ihkX7IN62j47RcpD0p
{
    public static class ResourceStrings
    {
        public static string jeVxChR49m(int index)
        {
            return null;
        }
    }
}

namespace l2vD8Fitdl8qSVEp19
{
    public static class mEqmoE9UxRmX9ogcto
    {
        public static string qZdWvqGMnV(int index)
        {
            return null;
        }
    }
}

namespace l4hNJ7IUROcYchsgpx
{
    public static class pCqMHYKTcnWvQ1f9yS
    {
        public static string oLCcG15vGr(int index)
        {
            return null;
        }
    }
}

namespace lP9AXeU7jm0bxdvgSm
{
    public static class StringTable
    {
        public static string OdPH6Fe4Kh(int index)
        {
            return null;
        }
    }
}

namespace oG14ICTkhXFuJ4cKd5
{
    public static class xJYW4V9wT00TN2GT7T
    {
        public static string vyrVx3WMi(int index)
        {
            return null;
        }
    }
}

namespace p9SSjjlP6D1nqNVRT4
{
    public static class EQwNgVGZpxldUEM6Av
    {
        public static string T4VearKq6(int index)
        {
            return null;
        }
    }
}

namespace pCvQLkJahC9Gorm8Qq
{
    public static class yaBE8dFmy0boE0xhrs
    {
        public static string yTKnG2DtL(int index)
        {
            return null;
        }
    }
}

namespace pjJjM9SkFEqdQbkftu
{
    public static class MldNkQVjVMU3g3gNiv
    {
        public static string GO3eldYi0S(int index)
        {
            return null;
        }
    }
}

namespace qIhXZov1I5Juo9BarD
{
    public static class el7lbpcGG1sqS8cVZY
    {
        public static string DZ7MY74vh0(int index)
        {
            return null;
        }
    }
}

namespace qKNf75hXs9uVjXPK7B
{
    public static class v9s3MCgrJu3x3kF3Yk
    {
        public static string YETe6gf9q(int index)
        {
            return null;
        }
    }
}

namespace qLITNgkVEmrknAO9Vg
{
    public static class kRlCMUaHVqnGPsUADC
    {
        public static string xevijI98G8(int index)
        {
            return null;
        }
    }
}

namespace qLJP3ICu6l4KuqP0KZ
{
    public static class Ygq3VRDve19Ju5Klye
    {
        public static string b6Jx7DNVM1(int index)
        {
            return null;
        }
    }
}

namespace ryfulpsnxWQkP1FI3S
{
    public static class PcpFMcfBO8qn3nkRSx
    {
        public static string qt6PrOiJR(int index)
        {
            return null;
        }
    }
}

namespace tPO0I8EIfi34RVJE7S
{
    public static class EuJxYvQylU4oulKV1G
    {
        public static string kts760xjO9(int index)
        {
            return null;
        }
    }
}

namespace uu7nTZ4CUyR1j3Flqb
{
    public static class j9bRIDckKGHs396koI
    {
        public static string NOkowkCOo(int index)
        {
            return null;
        }
    }
}

namespace xYB2sa23d9Bw1CBEyf
{
    public static class LRbHOPgRRcexgjw7J0
    {
        public static string wmh5Xn1urp(int index)
        {
            return null;
        }
    }
}

namespace yCbGigkqYqJlrOH2m3
{
    public static class emFpmejj0fvHPHyob1
    {
        public static string jwESMhfun3(int index)
        {
            return null;
        }
    }
}

namespace zuTUWB0WLMs4qq87r9
{
    public static class DC0T7dUTUyUn0mx6ye
    {
        public static string i5Yg09MKcD(int index)
        {
            return null;
        }
    }
}

// The callers below name their table without its namespace (StringTable), so each table stands in the caller's own
// namespace.

namespace Cognex.Explorer.Common.Actions
{
    public static class StringTable
    {
        public static string Get(int index)
        {
            return null;
        }
    }
}

namespace BindingControls
{
    public static class StringTable
    {
        public static string Psn1OvD2Xx(int index)
        {
            return null;
        }
    }
}

namespace ResourceImport
{
    public static class StringTable
    {
        public static string GWai4eMSS(int index)
        {
            return null;
        }
    }
}

namespace Cognex.Explorer.ProcHost32
{
    public static class StringTable
    {
        public static class Reader
        {
            public static string GetString(int index)
            {
                return null;
            }
        }
    }
}

namespace StringTables
{
    public static class ResourceStrings
    {
        public static string TIEfSXtFi0(int index)
        {
            return null;
        }
    }
}

namespace Du6LWdhqhUwYDACWFJ
{
    public static class StringLookup
    {
        public static string sAfv0YIfe(int index)
        {
            return null;
        }
    }
}

namespace br7hthygwTpu0rTTWf
{
    public static class StringResources
    {
        public static string EUH59s8i18(int index)
        {
            return null;
        }

        public static class Messages
        {
            public static string MJgFDInd45(int index)
            {
                return null;
            }
        }
    }
}

// Part 176's hidden string table (Explorer.Nodes.Internal.ReconnectMenuItem), looked up by number.
namespace Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal
{
    public static class ResourceStrings
    {
        public static string jeVxChR49m(int index)
        {
            return null;
        }
    }
}

// Part 340's hidden string table (Validation.ValidationHelper), looked up by number.
namespace Validation
{
    public static class StringResources
    {
        public static class StringLookup
        {
            public static string SFua2nrrRk(int index)
            {
                return null;
            }
        }
    }
}

// Part 112's hidden string table (HostShell.ShellHostApplication), looked up by number; the global namespace's
// StringResources is part 120's own class, so the table stands in the caller's namespace.
namespace HostShell
{
    public static class StringResources
    {
        public static class StringLookup
        {
            public static string WF4CA2LRxw(int index)
            {
                return null;
            }
        }
    }
}

/// <summary>The launcher controls' hidden string table (part 422's WaitToCloseViewModel), looked up by number.</summary>
public static class Globals
{
    public static string GetString(int index)
    {
        return null;
    }
}

// The JavaScript scripting part's reserved-word initializer (part 288) reads its keywords from this table by offset.

namespace ab11cVFKjtB1sbKuQH
{
    public static class StringTable
    {
        public static string llvnBxqKx(int index)
        {
            return null;
        }
    }
}

namespace InitHelper
{
    // The start-up hook that part 287's obfuscated recipe service node calls before it reads its strings: does nothing.
    public static class yPXHfetWL3LPQMCfTh
    {
        public static void c0cnomCzsZvX8()
        {
        }
    }
}
