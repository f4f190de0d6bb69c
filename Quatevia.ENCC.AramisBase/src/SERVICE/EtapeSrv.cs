/*
 * Tracks workflow steps, stored by name with a validity flag in the establishment database.
 * Accessibility is never stored: RecupererEtape and GererMessageEtape recompute it from the set of
 * valid names read by LireEtapesValides, comparing steps by their enum value. MAJEtape writes one
 * step's flag, ValiderEtape sets one step valid, and DevaliderEtapeImportPMSIOUArcanh clears a
 * step and every later one. Database failures surface as AramisException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Etat d'une étape du déroulement.
    /// </summary>
    public class Etape
    {
        public EnumEtape NomEtape { get; set; }
        public bool Accessible { get; set; }
        public bool Valide { get; set; }

        /// <summary>
        /// Leaves Accessible false; this form is used for writes, where MAJEtape stores only the
        /// name and the flag.
        /// </summary>
        public Etape(EnumEtape nomEtape, bool valide)
        {
            NomEtape = nomEtape;
            Valide = valide;
        }

        public Etape(EnumEtape nomEtape, bool accessible, bool valide)
        {
            NomEtape = nomEtape;
            Accessible = accessible;
            Valide = valide;
        }
    }

    /// <summary>
    /// Gestion des étapes, enregistrées (par leur nom, avec leur validation) dans la base de
    /// l'établissement. Une étape est accessible quand toutes celles qui la précèdent sont valides.
    /// </summary>
    public class EtapeSrv
    {
        /// <summary>
        /// Libellés des étapes dans les messages.
        /// </summary>
        private static readonly Dictionary<EnumEtape, string> _libelleEtape = new Dictionary<EnumEtape, string>
        {
            { EnumEtape.A_IDENT_ETAB, "Identification de l'établissement" },
            { EnumEtape.B_IMPORT, "Importation des fichiers e-PMSI" },
            { EnumEtape.C_PARAM, "Paramétrage ARCAnH" },
            { EnumEtape.D_IDENT_SEJ, "Identification des séjours" },
            { EnumEtape.E_UMSAC, "Correspondance UM / SAC" },
            { EnumEtape.FichierEntree, "Fichiers d'entrée" },
            { EnumEtape.Cloture, "Transmission" },
            { EnumEtape.CalculGroupage, "Calcul du groupage" }
        };

        public Etape RecupererEtape(EnumEtape etape)
        {
            HashSet<string> etapesValides = LireEtapesValides();
            // One database read serves both flags. Example: with steps X < Y < Z by enum value, X
            // valid and Y not, Z comes back inaccessible while Y is still accessible.
            return new Etape(etape, EtapesNonValidesAvant(etape, etapesValides).Count == 0, etapesValides.Contains(etape.ToString()));
        }

        public bool RecupererAccessibilite(EnumEtape etape)
        {
            // Reads the whole step table on each call, as RecupererEtape does.
            return RecupererEtape(etape).Accessible;
        }

        /// <summary>
        /// Valide l'étape sans toucher aux suivantes.
        /// </summary>
        public void ValiderEtape(EnumEtape etape)
        {
            MAJEtape(new Etape(etape, true));
        }

        /// <summary>
        /// Enregistre la validation de l'étape (l'accessibilité se déduit des étapes précédentes).
        /// </summary>
        public void MAJEtape(Etape etape)
        {
            try
            {
                Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_ETAPE);
                Format format = new Format();
                // The stored name is read back and matched against ToString() of the enum value in
                // LireEtapesValides.
                format.ChampFormat.Add(new ChampFormat("ETAPE", 0, 0, DbType.String, etape.NomEtape));
                format.ChampFormat.Add(new ChampFormat("VALIDE", 0, 0, DbType.Boolean, etape.Valide));
                if (!Etat.BaseEtab.Insertion(Requete.INSERTION_ETAPE, format))
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, Requete.INSERTION_ETAPE));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Mise à jour de l'étape " + etape.NomEtape);
            }
        }

        /// <summary>
        /// Vide quand toutes les étapes précédentes sont valides ; sinon un message qui les nomme.
        /// </summary>
        public string GererMessageEtape(EnumEtape etape)
        {
            string message = string.Empty;
            // Example: two non-valid earlier steps give the header line followed by two lines,
            // each made of a line break, a dash and the step's label.
            foreach (EnumEtape etapeNonValide in EtapesNonValidesAvant(etape, LireEtapesValides()))
                message += "\n- " + _libelleEtape[etapeNonValide];
            // The header is added only when at least one step is listed, so an empty string means
            // the step is reachable.
            if (message != string.Empty)
                message = "\nLes étapes suivantes doivent d'abord être validées :" + message;
            return message;
        }

        /// <summary>
        /// Dévalide l'étape et toutes les suivantes.
        /// </summary>
        public void DevaliderEtapeImportPMSIOUArcanh(EnumEtape etape)
        {
            // Every value greater than or equal to etape is rewritten as invalid, one MAJEtape
            // call each; an exception stops the loop, leaving the earlier steps already cleared.
            foreach (EnumEtape etapeSuivante in Enum.GetValues(typeof(EnumEtape)))
                if (etapeSuivante >= etape)
                    MAJEtape(new Etape(etapeSuivante, false));
        }

        private List<EnumEtape> EtapesNonValidesAvant(EnumEtape etape, HashSet<string> etapesValides)
        {
            List<EnumEtape> etapesNonValides = new List<EnumEtape>();
            // Enum.GetValues returns values in ascending order, so the missing steps are listed in
            // step order.
            foreach (EnumEtape etapePrecedente in Enum.GetValues(typeof(EnumEtape)))
                if (etapePrecedente < etape && !etapesValides.Contains(etapePrecedente.ToString()))
                    etapesNonValides.Add(etapePrecedente);
            return etapesNonValides;
        }

        private HashSet<string> LireEtapesValides()
        {
            try
            {
                Etat.BaseEtab.CreationNouvelleTable(Requete.CREATION_TABLE_ETAPE);
                HashSet<string> etapesValides = new HashSet<string>();
                // ligne[0] is the name and ligne[1] the flag; a null flag counts as not valid, and
                // a name is valid if any of its rows is true.
                foreach (List<object> ligne in Etat.BaseEtab.Selection(Requete.SELECT_ETAPE))
                    if (ligne[1] != DBNull.Value && Convert.ToBoolean(ligne[1]))
                        etapesValides.Add(Convert.ToString(ligne[0]));
                return etapesValides;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Lecture des étapes");
            }
        }
    }
}
