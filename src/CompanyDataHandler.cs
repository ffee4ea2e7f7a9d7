/*
 * Binds the company config and data roots to SimpleDataHandler under module name "company".
 */
using GameLib;

public class CompanyDataHandler: SimpleDataHandler<CompanyConfigRoot, CompanyDataRoot, CompanyDataHandler>
{
    public override string module {
        get { return "company"; }
    }
}
