/*
 * Boss enemy that follows a fixed looping movement track and fires three weapons. Every life-point
 * change swaps in a hit sprite. SetSkin runs at the start of each ActionObj and restores the
 * normal sprite once the per-frame increment 1000 / CJeu.CstRafraichissement has added up to
 * _TpsAttente. Contact with the player's ship is ignored.
 */
using System.Collections.Generic;
using Jeu.Mouvement;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Objet.ConteneurArme;
using Jeu.Arme;
using Jeu.Arme.PetitCalibre;
using Jeu.Enum;
using Microsoft.DirectX.DirectDraw;
using Jeu.GestionTexture;
using System;

namespace Jeu.Objet.Vaisseau.Boss
{
	class CBoss_01 : CVaisseauEnnemi
	{
		protected const Texture CstTextureBoss = Texture.BOSS_01;
		protected const Texture CstTextureBossTouche = Texture.BOSS_01_TOUCHE;

		protected bool _EstTouche = false;
		protected int _TpsEcoule = 0;
		protected int _TpsAttente = 60;

		//----------------------------------------------------------------------
		///<summary>Constructeur d'un Boss</summary> 
		public CBoss_01()
			: base(CAllTexture.GetSprite(Texture.BOSS_01), 0, 0, 500, 10, 10, 5.0, 5, 10, 1000, 10, new List<CConteneurArme>(), GetTrack())
		{
			_ListeTypeObj.Add(TypeObjet.BOSS);
			_ListeTypeObj.Add(TypeObjet.BOSS_FINAL);

			// The boss starts with its lower edge at y 0, centred horizontally; all three weapon
			// mounts share that starting bottom centre and the same angle.
			Bottom = 0;
			CenterX = CJeu.ScreenWidth / 2;
			double Angle = this.AngleTir_VaisseauEnnemi;
			CArme ArmeG = new CArmeStandard(this.PossessionObj, 5);
			CArme ArmeD = new CArmeStandardAvecViseur(this.PossessionObj, 6);
			CArme ArmeC = new CArmeTeteChercheuse(this.PossessionObj, 1);
			_VConteneurArme.Add(new CConteneurArme(this, CenterX, Bottom, Angle, ArmeG));
			_VConteneurArme.Add(new CConteneurArme(this, CenterX, Bottom, Angle, ArmeD));
			_VConteneurArme.Add(new CConteneurArme(this, CenterX, Bottom, Angle, ArmeC));
		}

		~CBoss_01()
		{
		}

		private static CTrack GetTrack()
		{
			CTrack Track = new CTrack();

			// After this entry move, the rightward and leftward counts cancel, and so do the
			// downward and upward counts (diagonals counted on both axes).
			Track.Add(new CMouvementBas(160));
			Track.Add(new CMouvementDroite(75));
			Track.Add(new CMouvementDroiteBas(100));
			Track.Add(new CMouvementBas(150));
			Track.Add(new CMouvementGaucheBas(100));
			Track.Add(new CMouvementGauche(150));
			Track.Add(new CMouvementGaucheHaut(100));
			Track.Add(new CMouvementHaut(150));
			Track.Add(new CMouvementDroiteHaut(100));
			Track.Add(new CMouvementDroite(150));
			Track.Add(new CMouvementDroiteBas(100));
			Track.Add(new CMouvementBas(150));
			Track.Add(new CMouvementGaucheBas(100));
			Track.Add(new CMouvementGauche(75));
			Track.Add(new CMouvementBas(75));
			Track.Add(new CMouvementHaut(75));
			Track.Add(new CMouvementGauche(75));
			Track.Add(new CMouvementGaucheHaut(100));
			Track.Add(new CMouvementHaut(150));
			Track.Add(new CMouvementDroiteHaut(100));
			Track.Add(new CMouvementDroite(75));
			Track.Add(new CMouvementBoucle(1));

			return Track;
		}

		public void SetSkin()
		{
			if(!_EstTouche)
				return;

			// Example: if CstRafraichissement were 30, each call adds 33, so the total reaches 66
			// after two calls and the third call restores the normal sprite.
			if(_TpsEcoule >= _TpsAttente)
			{
				_Sprite = CAllTexture.GetSprite(CBoss_01.CstTextureBoss);
				_EstTouche = false;
				_TpsEcoule = 0;
			}
			else
				_TpsEcoule += 1000/CJeu.CstRafraichissement;
		}

		public void SetTouche()
		{
			// _TpsEcoule is not reset here, so a new hit during the flash does not lengthen it.
			_EstTouche = true;
			_Sprite = CAllTexture.GetSprite(CBoss_01.CstTextureBossTouche);
		}

		public override int AddPV(double PV)
		{
			// Every call starts the hit flash, whatever the sign of PV.
			this.SetTouche();
			return base.AddPV (PV);
		}

		public override void Collision(CObjet Objet)
		{
			// Contact with the player's ship returns before the base collision runs.
			if(Objet.ListeTypeObj.Contains(TypeObjet.VAISSEAUJOUEUR))
				return;

			base.Collision (Objet);
		}

		public override void ActionObj()
		{
			SetSkin();
			base.ActionObj();
		}
	}
}
