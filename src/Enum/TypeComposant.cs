/*
 * Names the component kinds, with NO_TYPE as the zero default.
 */
using System;
namespace Jeu.Enum
{
    public enum TypeComposant
    {
        NO_TYPE = 0,
        BUTTON,
        LABEL,
        NEED_RESSOURCES,
        CMP_OBJ_INV
    }
}
