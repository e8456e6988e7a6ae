/*
 * Binds the ID "FNOARBITRAGE" to opening FrmArbitrage with no argument at its stored bounds.
 */
using Core;


namespace Commands.Menus
{
    sealed class FNOFutSpread: Command
    {
        public override string ID { get { return "FNOARBITRAGE"; } }
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("FrmArbitrage", null, WindowsBound.Get("FrmArbitrage"));
        }
    }
}
