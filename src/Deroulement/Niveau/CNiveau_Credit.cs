/*
 * Victory level that shows the mission window and then plays the credits as timed actions. Each
 * credit image, or group of images inserted together through a list, is followed by a pause. A
 * 3000 pause comes before the first image. Most later pauses are 1000, with one of 500, 3000 after
 * the two list images, and 10000 at the end.
 */
using System.Collections.Generic;
using Jeu.Deroulement.Action;
using Jeu.Enum;
using Jeu.Objet;
using Jeu.Objet.Credit;
using Jeu.Objet.Vaisseau.Ennemi;

namespace Jeu.Deroulement.Niveau
{
    class CNiveau_Credit : CNiveau
    {
        private const string Titre = "Victoire !!";
        private const string Texte = "Aprés de nombreux effort {J1} peut enfin rentrer chez lui!\nIl fût aclamé en héro lorsqu'il posa pied sur terre.\nSon nom resta à jamais gravé dans l'histoire de la Terre :\n\n{J1} L'invincible!";

        public CNiveau_Credit()
            : base(CNiveau_Credit.Titre, CNiveau_Credit.Texte)
        {
            Add(new CActionFenetreMission());

            Add(new CActionAttente(3000));
            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_PROJECT_2008, 80)));
            Add(new CActionAttente(1000));
            
            // Credits that appear together go into one list, so a single insertion action adds
            // them all. Liste is given a new list before each later group instead of being
            // cleared, so each action holds a different list object.
            List<CObjet> Liste = new List<CObjet>();

            Liste.Add(new CCredit(Texture.CREDIT_DE, 233));
            Liste.Add(new CCredit(Texture.CREDIT_MICKAEL_IXNOTEC, 70));
            // 455-100 evaluates to 355, the same second argument this texture gets in the later
            // group.
            Liste.Add(new CCredit(Texture.CREDIT_STEVENS_BRIVETIX, 455-100));
            Add(new CActionInsertionObjet(Liste));

            Add(new CActionAttente(500));
            
            Liste = new List<CObjet>();
            Liste.Add(new CCredit(Texture.CREDIT_MAXIMILIEN_RALTEVEX, 144));
            Liste.Add(new CCredit(Texture.CREDIT_MATHIEU_GUILLEMOT, 265));
            Add(new CActionInsertionObjet(Liste));

            Add(new CActionAttente(1000));
            // Section headings such as this one all use 20 as their second argument, while the
            // name images use larger values.
            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_DESIGNERS, 20)));
            Add(new CActionAttente(1000));
            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_MICKAEL_IXNOTEC, 206)));
            Add(new CActionAttente(1000));
            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_PROGRAMMEURS, 20)));
            Add(new CActionAttente(1000));
            
            Liste = new List<CObjet>();
            // Same two textures and values as the earlier group, but as new CCredit objects.
            Liste.Add(new CCredit(Texture.CREDIT_MAXIMILIEN_RALTEVEX, 144));
            Liste.Add(new CCredit(Texture.CREDIT_MATHIEU_GUILLEMOT, 265));
            Add(new CActionInsertionObjet(Liste));

            Add(new CActionAttente(1000));
            
            Liste = new List<CObjet>();
            Liste.Add(new CCredit(Texture.CREDIT_MICKAEL_IXNOTEC, 70));
            Liste.Add(new CCredit(Texture.CREDIT_STEVENS_BRIVETIX, 355));
            Add(new CActionInsertionObjet(Liste));
            
            Add(new CActionAttente(1000));
            
            
            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_MUSIQUES_ET_SONS, 20)));
            Add(new CActionAttente(1000));
            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_STEVENS_BRIVETIX, 218)));
            Add(new CActionAttente(1000));
            
            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_LOGICIELS_UTILISES, 20)));
            Add(new CActionAttente(1000));
            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_LISTE_LOGICIELS, 182)));
            Add(new CActionAttente(3000));
            
            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_REMERCIEMENTS, 20)));
            Add(new CActionAttente(1000));
            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_LISTE_REMERCIEMENTS, 186)));
            Add(new CActionAttente(3000));

            Add(new CActionInsertionObjet(new CCredit(Texture.CREDIT_IUT_INFO_2008, 193)));
            // At 10000, the longest pause; it follows the last credit and is the level's final
            // action.
            Add(new CActionAttente(10000));
        }
    }
}
