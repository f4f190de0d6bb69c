/*
 * Lists the establishments returned by EtablissementSrv in a grid and edits the selected one in
 * the form below it. Entering the control applies the PMSI-field labels, restores the active
 * establishment from Etat, builds the grid columns and loads the list, and each selection change
 * copies the bound Etablissement into the fields through AfficherEtablissement. Ajouter appends a
 * blank Etablissement whose empty FINESS marks it as not yet saved, and Supprimer, Annuler and row
 * validation drop such rows. EnregistrerEtablissement checks the input, writes the fields back
 * into _IdentEnCours, saves it through the service and can make it the active establishment in
 * Etat, closing the open base and removing an old folder when its FINESS changed. The
 * _chargementGrid flag silences SelectionChanged while the grid is rebound, and _validating stops
 * row validation from re-entering itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;

namespace Quatevia.ENCC.AramisBase.IHM
{
    public partial class ucEtablissements : ucBase
    {
        #region attributs

        /// <summary>
        /// Service used for every read, save and delete of establishments on this screen.
        /// </summary>
        private EtablissementSrv _srvEtab;
        /// <summary>
        /// List bound to the grid; row validation indexes it with the grid's current row index to
        /// find and remove a blank new row.
        /// </summary>
        private QuateviaList<Etablissement> _listeEtab;
        /// <summary>
        /// Establishment shown in the form: reassigned from the selected row by
        /// AfficherEtablissement and SaisieModifiee, and the object that EnregistrerEtablissement
        /// modifies and saves, and that Supprimer deletes.
        /// </summary>
        private Etablissement _IdentEnCours;
        /// <summary>
        /// Set while RowValidating runs, so the save prompt and save it may trigger cannot start a
        /// second validation pass.
        /// </summary>
        private bool _validating;
        /// <summary>
        /// True while the data source is rebound or sorted, so SelectionChanged does not reload the
        /// form from a half-built grid.
        /// </summary>
        private bool _chargementGrid;

        #endregion

        #region constructeurs

        public ucEtablissements()
        {
            _srvEtab = new EtablissementSrv();
            InitializeComponent();
            
            // The designer leaves cbAnnee disabled; enabling it here lets the year be chosen.
            cbAnnee.Enabled = true;
            lblAnnee.Enabled = true;

            // Only two years are offered: ANNEE_EN_COURS and the year after it.
            cbAnnee.Items.Add(Etat.ANNEE_EN_COURS);
            cbAnnee.Items.Add(Etat.ANNEE_EN_COURS + 1);
        
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Evènement de chargement de l'IHM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucEtablissements_Load(object sender, EventArgs e)
        {
            
            // Radio labels depend on Etat.ChampPMSI: SSR gets one pair of texts, MCO and HAD
            // another; any other value keeps the designer texts, which are the same as the SSR
            // pair.
            if (Quatevia.ENCC.AramisBase.SERVICE.Etat.ChampPMSI == Quatevia.ENCC.AramisBase.DOMAINE.champPMSI.SSR)
            {
                rdbDAF.Text = "Dotations régionale et nationale";
                rdbOQN.Text = "Ententes régionales";
            }
            
            if (Quatevia.ENCC.AramisBase.SERVICE.Etat.ChampPMSI == Quatevia.ENCC.AramisBase.DOMAINE.champPMSI.MCO ||
                Quatevia.ENCC.AramisBase.SERVICE.Etat.ChampPMSI == Quatevia.ENCC.AramisBase.DOMAINE.champPMSI.HAD)
            {
                rdbDAF.Text = "Dotation nationale";
                rdbOQN.Text = "Ententes MIGAC";
            }

            // The ENC participation group is hidden for SSR and HAD; otherwise "Oui" is checked by
            // default, and AfficherEtablissement overrides it only under MCO.
            if (Quatevia.ENCC.AramisBase.SERVICE.Etat.ChampPMSI == Quatevia.ENCC.AramisBase.DOMAINE.champPMSI.SSR ||
                Quatevia.ENCC.AramisBase.SERVICE.Etat.ChampPMSI == Quatevia.ENCC.AramisBase.DOMAINE.champPMSI.HAD)
            {
                gbParticipationEnc.Visible = false;
            }
            else
            {
                rdbEncOui.Checked = true;
            }
        }


        /// <summary>
        /// Evènement d'entrée sur l'IHM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucEtablissements_Enter(object sender, EventArgs e)
        {
            try
            {
                // Each entry reruns the Load logic, so the labels and the ENC group follow the
                // value of Etat.ChampPMSI read at that moment.
                ucEtablissements_Load(this, new EventArgs());
                // When no establishment is active yet, the service supplies one and it is stored
                // in Etat before the form and grid are built.
                if (Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours == null)
                    Etat.EtabEnCours = _srvEtab.RecupererEtabEnCours();
                _IdentEnCours = Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours;
                // Columns must exist before ChargerListeEtab binds the list, because it turns
                // AutoGenerateColumns off. The empty argument makes ChargerListeEtab select the
                // active establishment.
                InitialiserColonnes();
                ChargerListeEtab("");
            }
            catch (Exception ex) { AfficherErreur(ex); }
        }


        /// <summary>
        /// Evènement pendant la sortie de l'IHM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucEtablissements_Leave(object sender, EventArgs e)
        {
            // On leaving, the selected row goes through the same check as a row change, so unsaved
            // edits get the save prompt; RowValidating acts only while the control is visible and
            // the grid still has focus.
            if (grEtablissements.SelectedRows.Count > 0)
            {
                // The column index 0 is arbitrary; the handler reads only the current row and the
                // Cancel flag.
                grEtablissements_RowValidating(sender, new DataGridViewCellCancelEventArgs(0, grEtablissements.SelectedRows[0].Index));
            }
        }


        /// <summary>
        /// Evènement du bouton "Ajouter" d'un nouvel établissement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAjouter_Click(object sender, EventArgs e)
        {
            try
            {
                Ajouter();
            }
            catch (Exception ex) { AfficherErreur(ex); }
        }


        /// <summary>
        /// Evènement du bouton "Supprimer" de l'établissement en cours d'affichage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSupprimer_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Supprimer();
            }
            catch (Exception ex) { AfficherErreur(ex); }
            finally { Cursor = Cursors.Default; }
        }


        /// <summary>
        /// Evènement du bouton de validation de l'établissement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btValider_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // false: saving does not by itself make this establishment active, though
                // EnregistrerEtablissement switches to selecting it when its identity changed or
                // the active one has no FINESS.
                EnregistrerEtablissement(false);
            }
            catch (Exception ex) { AfficherErreur(ex); }
            finally { Cursor = Cursors.Default; }
        }


        /// <summary>
        /// Evènement du bouton "Annuler" sur la fiche d'identification de l'établissement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAnnuler_Click(object sender, EventArgs e)
        {
            try
            {
                // A saved row, recognised by a non-empty first cell (the FINESS column), is
                // restored by redisplaying its stored values; a blank new row is removed instead
                // and the list reloaded on the active establishment.
                if (_IdentEnCours != null && grEtablissements.CurrentRow != null && grEtablissements.CurrentRow.Cells[0].Value.ToString() != string.Empty)
                {
                    AfficherEtablissement();
                }
                else
                {
                    Supprimer();
                    ChargerListeEtab("");
                }
            }
            catch (Exception ex) { AfficherErreur(ex); }
        }


        /// <summary>
        /// Evènement du bouton de sélection de l'établissement actif
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSelectionner_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Passing true makes the current row the active establishment even when nothing
                // was edited, after the same validation as a normal save.
                if (sender != null && grEtablissements != null)
                {
                    EnregistrerEtablissement(true);
                }
            }
            catch (Exception ex) { AfficherErreur(ex); }
            finally { Cursor = Cursors.Default; }
        }


        /// <summary>
        /// Méthode d'appel pour charger la liste des établissements
        /// </summary>
        /// <param name="finessASelectionner"></param>
        private void ChargerListeEtab(string finessASelectionner)
        {
            try
            {
                // Rows are matched on the key FINESS + "#" + Annee. The default key is the active
                // establishment's; with none active the key is empty, nothing matches and row 0 is
                // chosen.
                if (string.IsNullOrEmpty(finessASelectionner))
                    finessASelectionner = Etat.EtabEnCours != null ? Etat.EtabEnCours.FINESS + "#" + Etat.EtabEnCours.Annee : "";

                _listeEtab = _srvEtab.RecupererLesEtablissement();

                // The current sort column and direction are read before rebinding and reapplied
                // after, so reloading keeps the user's ordering; with no sorted column the first
                // column is sorted ascending.
                System.ComponentModel.ListSortDirection direction = System.ComponentModel.ListSortDirection.Ascending;
                if (grEtablissements.SortOrder == SortOrder.Descending)
                    direction = System.ComponentModel.ListSortDirection.Descending;
                int indiceCol = 0;
                if (grEtablissements.SortedColumn != null)
                    indiceCol = grEtablissements.SortedColumn.Index;
                _chargementGrid = true;
                
                grEtablissements.AutoGenerateColumns = false;
                grEtablissements.DataSource = _listeEtab;
                grEtablissements.Refresh();
                grEtablissements.Sort(grEtablissements.Columns[indiceCol], direction);
                _chargementGrid = false;
                // The row whose key matches becomes current, otherwise row 0; with an empty list a
                // blank new row is added so the user can enter a first establishment.
                if (grEtablissements.Rows.Count > 0)
                {
                    int numEtabActif = 0;
                    for (int i = 0; i < grEtablissements.Rows.Count; i++)
                    {
                        if (((Etablissement)grEtablissements.Rows[i].DataBoundItem).FINESS + "#" + ((Etablissement)grEtablissements.Rows[i].DataBoundItem).Annee == finessASelectionner)
                        {
                            numEtabActif = i;
                            break;
                        }
                    }
                    // Setting CurrentCell after _chargementGrid is cleared can raise
                    // SelectionChanged; AfficherEtablissement is still called explicitly so the
                    // form is filled in either case.
                    grEtablissements.CurrentCell = grEtablissements.Rows[numEtabActif].Cells[0];
                    AfficherEtablissement();
                }
                else
                {
                    Ajouter();
                }
                // Selecting another establishment requires at least two in the list.
                btSelectionner.Enabled = _listeEtab.Count > 1;
            }
            catch (AramisInfoException ex) { throw ex; }
            catch (Exception ex) { TraiterErreur(ex); }
        }


        /// <summary>
        /// Méthode d'initialisation des colonnes de la grille des établissements
        /// </summary>
        private void InitialiserColonnes()
        {
            try
            {
                // Guard so repeated Enter events do not add the columns a second time.
                if (grEtablissements.Columns.Count > 1)
                    return;
                // Column order matters: other methods read Cells[0] of a row as its FINESS, empty
                // for an unsaved new row.
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = "FINESS";
                col.HeaderText = "Finess";
                col.ReadOnly = true;
                col.Width = 80;
                col.SortMode = DataGridViewColumnSortMode.Automatic;
                grEtablissements.Columns.Add(col);

                DataGridViewTextBoxColumn col0 = new DataGridViewTextBoxColumn();
                col0.DataPropertyName = "RaisonSociale";
                col0.HeaderText = "Raison sociale";
                col0.ReadOnly = true;
                col0.Width = 320;
                col0.SortMode = DataGridViewColumnSortMode.Automatic;
                grEtablissements.Columns.Add(col0);

                DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
                col1.DataPropertyName = "Annee";
                col1.HeaderText = "Année";
                col1.ReadOnly = true;
                col1.Width = 60;
                col1.SortMode = DataGridViewColumnSortMode.Automatic;
                grEtablissements.Columns.Add(col1);

                // Shows the EtabCourant flag that EnregistrerEtablissement sets on the
                // establishment it selects.
                DataGridViewCheckBoxColumn col2 = new DataGridViewCheckBoxColumn();
                col2.DataPropertyName = "EtabCourant";
                col2.HeaderText = "Etab. Courant";
                col2.ReadOnly = true;
                col2.Width = 80;
                col2.SortMode = DataGridViewColumnSortMode.Automatic;
                grEtablissements.Columns.Add(col2);

            }
            catch (Exception ex) { TraiterErreur(ex); }
        }


        /// <summary>
        /// Evènement de changement sur la grille des établissements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grEtablissements_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebinding raises SelectionChanged for intermediate rows; those are ignored while
                // _chargementGrid is set, and the loader fills the form itself once the right row
                // is current.
                if (!_chargementGrid)
                    AfficherEtablissement();
            }
            catch (Exception ex) { AfficherErreur(ex); }
        }


        /// <summary>
        /// Evènement de validation de la sélection sur la grille des établissements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grEtablissements_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Runs only for a visible control whose grid has focus and when not already
                // validating; Leave also calls this method directly with the selected row.
                if (!_validating && this.Visible && grEtablissements.Focused)
                {
                    _validating = true;
                    try
                    {
                        // With unsaved edits the user is asked: yes saves and cancels the row
                        // change if the save fails; no discards the edits and, when the row is a
                        // blank new one, removes it from the list and cancels the move.
                        if (SaisieModifiee())
                        {
                            if (MessageEnc.MessageAsk("Enregistrement", "Souhaitez-vous valider vos modifications sur le nouvel établissement proposé ?"))
                                e.Cancel = !EnregistrerEtablissement(false);
                            else
                            {
                                if (_listeEtab[grEtablissements.CurrentRow.Index].FINESS == string.Empty)
                                {
                                    _listeEtab.RemoveAt(grEtablissements.CurrentRow.Index);
                                    e.Cancel = true;
                                }
                            }
                        }
                        else if (grEtablissements.SelectedRows.Count > 0 && _listeEtab[grEtablissements.CurrentRow.Index].FINESS == string.Empty)
                        {
                            _listeEtab.RemoveAt(grEtablissements.CurrentRow.Index);
                            e.Cancel = true;
                        }
                    }
                    finally { _validating = false; }
                }
            }
            catch (Exception ex) { e.Cancel = true; AfficherErreur(ex); }
        }


        /// <summary>
        /// Evènement de clic sur le titre de colonne pour trier la grille
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grEtablissements_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (grEtablissements.SortOrder != SortOrder.Ascending)
                    grEtablissements.Sort(grEtablissements.Columns[e.ColumnIndex], System.ComponentModel.ListSortDirection.Descending);
                else
                    grEtablissements.Sort(grEtablissements.Columns[e.ColumnIndex], System.ComponentModel.ListSortDirection.Ascending);
            }
            catch (Exception ex) { AfficherErreur(ex); }
        }


        /// <summary>
        /// Méthode d'ajout d'un nouvel établissement
        /// </summary>
        private void Ajouter()
        {
            try
            {
                // Only one blank row at a time: when the last row's FINESS cell is empty, nothing
                // is added.
                if (grEtablissements.Rows.Count > 0 && grEtablissements.Rows[grEtablissements.Rows.Count - 1].Cells[0].Value.ToString() == string.Empty)
                    return;
                // Pending edits on the current row are offered for saving first, and a failed save
                // stops the add; declining leaves the edits unsaved and the form is then cleared
                // for the new row.
                if (SaisieModifiee() && MessageEnc.MessageAsk("Enregistrement", "Souhaitez-vous valider vos modifications sur le nouvel établissement proposé ?"))
                    if (!EnregistrerEtablissement(false)) return;
                // The grid is unbound and rebound around the Add so it shows the new item;
                // _chargementGrid keeps SelectionChanged quiet meanwhile.
                _chargementGrid = true;
                grEtablissements.DataSource = null;
                grEtablissements.Refresh();
                Etablissement etab = new Etablissement();
                _listeEtab.Add(etab);
                grEtablissements.DataSource = _listeEtab;
                grEtablissements.Refresh();
                _chargementGrid = false;
                // The new item is the last row; making it current shows it through
                // AfficherEtablissement and focus goes to the FINESS box for input.
                grEtablissements.CurrentCell = grEtablissements.Rows[grEtablissements.Rows.Count - 1].Cells[0];
                AfficherEtablissement();
                txtFiness.Focus();
            }
            catch (AramisInfoException ex) { throw ex; }
            catch (Exception ex) { TraiterErreur(ex); }                
        }


        /// <summary>
        /// Méthode de suppression d'un établissement
        /// </summary>
        /// <returns></returns>
        public bool Supprimer()
        {
            bool bRetour = false;
            try
            {
                // With no current row there is nothing to delete.
                if (grEtablissements.CurrentRow == null) return bRetour;
                // A saved row is deleted after confirmation, from storage through the service and
                // from the list; a blank new row is only removed from the grid, without a prompt.
                if (grEtablissements.CurrentRow.Cells[0].Value.ToString() != string.Empty)
                {
                    if (MessageEnc.MessageAsk("Enregistrement", "La suppression entraînera la perte de toutes les données de cet établissement. Êtes-vous sûr de vouloir supprimer cet établissement ?"))
                    {
                        // Kept aside because reloading the list reassigns _IdentEnCours through
                        // AfficherEtablissement, while its key and folder path are still needed
                        // after that.
                        Etablissement etabAsupp = _IdentEnCours;
                        _srvEtab.SupprimerEtablissement(_IdentEnCours);
                        _listeEtab.Remove(_IdentEnCours);
                        // When the active establishment (same FINESS and year) is deleted, the
                        // first remaining one becomes active. Its state is saved, the open base
                        // closed and the list reloaded on it.
                        if (Etat.EtabEnCours.FINESS + Etat.EtabEnCours.Annee == etabAsupp.FINESS + etabAsupp.Annee)
                        {
                            if (_listeEtab.Count > 0)
                            {
                                _srvEtab.Enregistrer(_listeEtab[0], true);
                                Etat.BaseEtab.FermetureBase();
                                Etat.EtabEnCours = _listeEtab[0];
                                ChargerListeEtab(_listeEtab[0].FINESS + "#" + _listeEtab[0].Annee);
                                ((frmAramisBase)ParentForm).MAJ_InfoTitre();
                                MessageEnc.MessageInfo("Enregistrement", "Mise à jour réussie.\n" + "La sélection porte désormais sur :\n- " + Etat.EtabEnCours.FINESS + " année " + Etat.EtabEnCours.Annee);
                                
                            }
                            else
                            {
                                // With no establishment left, the active one is cleared, the
                                // parent form's menu and title are refreshed and a blank row is
                                // offered for a new entry.
                                Etat.BaseEtab.FermetureBase();
                                Etat.EtabEnCours = null;
                                ((frmAramisBase)ParentForm).RechargerMenu();
                                ((frmAramisBase)ParentForm).MAJ_InfoTitre();
                                Ajouter();
                            }
                        }
                        else
                            ChargerListeEtab("");

                        // The folder is deleted last, after the base is closed. Failures are
                        // ignored, so the deletion from the list still stands. The next year of
                        // the same FINESS, when kept, has its folder inside this one and keeps it.
                        if (System.IO.Directory.Exists(etabAsupp.CheminEtablissement))
                        {
                            try
                            {
                                // Example with a FINESS listed for year N and N+1 = ANNEE_EN_COURS
                                // + 1: deleting year N keeps the subfolder named N+1 and deletes
                                // every other file and subfolder; deleting year N+1 itself, or
                                // year N with no N+1 entry left, deletes the whole folder.
                                string anneeSuivante = Convert.ToString(Etat.ANNEE_EN_COURS + 1);
                                bool garderAnneeSuivante = false;
                                foreach (Etablissement etab in _listeEtab)
                                    garderAnneeSuivante |= etab.FINESS == etabAsupp.FINESS && etab.Annee == anneeSuivante && etabAsupp.Annee != anneeSuivante;
                                System.IO.DirectoryInfo dossier = new System.IO.DirectoryInfo(etabAsupp.CheminEtablissement);
                                if (!garderAnneeSuivante)
                                    dossier.Delete(true);
                                else
                                {
                                    foreach (System.IO.FileInfo fichier in dossier.GetFiles())
                                        fichier.Delete();
                                    foreach (System.IO.DirectoryInfo sousDossier in dossier.GetDirectories())
                                        if (sousDossier.Name != anneeSuivante)
                                            sousDossier.Delete(true);
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                }
                else
                {
                    // A blank row is removed only when other rows remain, so this path never
                    // empties the grid; the row that becomes current is then selected.
                    if (grEtablissements.Rows.Count > 1)
                    {
                        grEtablissements.Rows.RemoveAt(grEtablissements.CurrentRow.Index);
                        if (grEtablissements.CurrentRow != null)
                            grEtablissements.CurrentRow.Selected = true;
                    }
                }
                
            }
            catch (Exception ex) { TraiterErreur(ex); }            
            return bRetour;
        }


        /// <summary>
        /// Méthode d'enregistrement d'un établissement
        /// </summary>
        /// <returns></returns>
        private bool EnregistrerEtablissement(bool selectEtabCourant)
        {
            // Returns true when nothing needed saving or the save went through, false when
            // VerifierSaisie returned false or another error was passed to TraiterErreur;
            // validation failures are rethrown as AramisInfoException.
            bool bRetour = false;
            EtapeSrv serviceEtape = new EtapeSrv();
            try
            {
                bool declenchePurgeBase = false;
                string cheminASupprimer = null;

                // Without edits and without a selection request nothing is saved and the call
                // still counts as a success.
                if (SaisieModifiee() || selectEtabCourant)
                {
                    if (VerifierSaisie())
                    {
                        // A new object is created only when no establishment is shown, so the
                        // fields below always have a target.
                        if(_IdentEnCours == null)
                            _IdentEnCours = new Etablissement();
                        // An active establishment without a FINESS forces this save to select the
                        // one being saved as active.
                        if (Etat.EtabEnCours != null && string.IsNullOrEmpty(Etat.EtabEnCours.FINESS))
                            selectEtabCourant = true;                        
                        // A change of FINESS or year, of status, or under MCO of ENC participation
                        // counts as a change of identity: the record is made active, its period
                        // year and month are reset to 0, and step A_IDENT_ETAB is validated again
                        // after the save. Example: under MCO, switching from "Dotation nationale"
                        // to "Ententes MIGAC" triggers it, while editing only the raison sociale
                        // does not.
                        if (_IdentEnCours.FINESS + _IdentEnCours.Annee != txtFiness.Text + cbAnnee.Text || 
                            (rdbDAF.Checked && _IdentEnCours.Statut != Statut.dgf) || (rdbOQN.Checked && _IdentEnCours.Statut != Statut.oqn) ||
                            (Quatevia.ENCC.AramisBase.SERVICE.Etat.ChampPMSI == Quatevia.ENCC.AramisBase.DOMAINE.champPMSI.MCO && ((rdbEncOui.Checked && !_IdentEnCours.ParticipationEnc) || (rdbEncNon.Checked && _IdentEnCours.ParticipationEnc))))
                        {
                            declenchePurgeBase = true;
                            selectEtabCourant = true;
                            _IdentEnCours.PeriodeAnnee = 0;
                            _IdentEnCours.PeriodeMois = 0;
                        }
                        // The old folder path is read before FINESS is overwritten, and only for a
                        // record that already had a FINESS; it drives the base closing and folder
                        // deletion further down.
                        if (!string.IsNullOrEmpty(_IdentEnCours.FINESS) && _IdentEnCours.FINESS != txtFiness.Text)
                        {
                            cheminASupprimer = _IdentEnCours.CheminEtablissement;
                        }
                        _IdentEnCours.FINESS = txtFiness.Text;
                        _IdentEnCours.RaisonSociale = txtRaisonSociale.Text;
                        _IdentEnCours.Statut = rdbDAF.Checked ? Statut.dgf : Statut.oqn;
                        // The OR only ever sets the flag; this method never clears it.
                        _IdentEnCours.EtabCourant |= selectEtabCourant;
                        _IdentEnCours.Annee = cbAnnee.Text;
                        // Participation is forced to true outside MCO, where the radio group is
                        // hidden or not read.
                        _IdentEnCours.ParticipationEnc = true;
                        if (Quatevia.ENCC.AramisBase.SERVICE.Etat.ChampPMSI == Quatevia.ENCC.AramisBase.DOMAINE.champPMSI.MCO)
                            _IdentEnCours.ParticipationEnc = rdbEncOui.Checked;

                        // The active establishment's descriptive fields are mirrored when its own
                        // row is saved.
                        if (Etat.EtabEnCours != null && Etat.EtabEnCours.FINESS + Etat.EtabEnCours.Annee == _IdentEnCours.FINESS + _IdentEnCours.Annee)
                        {
                            Etat.EtabEnCours.RaisonSociale = _IdentEnCours.RaisonSociale;
                            Etat.EtabEnCours.ParticipationEnc = _IdentEnCours.ParticipationEnc;
                            Etat.EtabEnCours .Statut = _IdentEnCours.Statut;
                        }

                        // Order of steps: save, close the base when FINESS changed, update Etat,
                        // revalidate the step and reload the menu, reload the grid on the saved
                        // key, and only then delete the old folder, after the base was closed.
                        _srvEtab.Enregistrer(_IdentEnCours, selectEtabCourant);
                        if (!string.IsNullOrEmpty(cheminASupprimer))
                        {
                            Etat.BaseEtab.FermetureBase();
                            Etat.EtabEnCours = _IdentEnCours;
                        }
                        if (selectEtabCourant)
                        {
                            Etat.EtabEnCours = _IdentEnCours;                            
                        }
                        if (selectEtabCourant && declenchePurgeBase)
                        {
                            serviceEtape.ValiderEtape(EnumEtape.A_IDENT_ETAB);
                            ((frmAramisBase)ParentForm).RechargerMenu();
                        }

                        // Reloading selects the saved row by its new key, which also reassigns
                        // _IdentEnCours from that row.
                        ChargerListeEtab(_IdentEnCours.FINESS + "#" + _IdentEnCours.Annee);

                        if (!string.IsNullOrEmpty(cheminASupprimer) && System.IO.Directory.Exists(cheminASupprimer))
                        {
                            try
                            {
                                System.IO.Directory.Delete(cheminASupprimer, true);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // When the selection changed, the title is refreshed and the message names
                        // the active establishment; otherwise a plain confirmation is shown.
                        if(selectEtabCourant)
                        {
                            ((frmAramisBase)ParentForm).MAJ_InfoTitre();
                            MessageEnc.MessageInfo("Enregistrement", "Mise à jour réussie.\n" + "La sélection porte désormais sur :\n- " + Etat.EtabEnCours.FINESS + " année " + Etat.EtabEnCours.Annee);

                        }
                        else
                         MessageEnc.MessageInfo("Enregistrement", "Mise à jour réussie");
                        bRetour = true;
                    }
                }
                else
                    bRetour = true;

            }
            catch (AramisInfoException ex) { throw ex; }
            catch (Exception ex) { TraiterErreur(ex); }
            return bRetour;
        }
 

        /// <summary>
        /// Méthode d'affichage des informations d'un établissement
        /// </summary>
        private void AfficherEtablissement()
        {
            try
            {
                // The selected row's bound object becomes _IdentEnCours; with no selected row the
                // previous value is kept.
                if (grEtablissements.SelectedRows.Count > 0)
                    _IdentEnCours = (Etablissement)grEtablissements.SelectedRows[0].DataBoundItem;
                // A row with an empty FINESS, or no establishment at all, clears the form and
                // proposes ANNEE_EN_COURS; the ENC radios are set only under MCO.
                if (_IdentEnCours != null && _IdentEnCours.FINESS != string.Empty)
                {
                    txtFiness.Text = _IdentEnCours.FINESS;
                    txtRaisonSociale.Text = _IdentEnCours.RaisonSociale;
                    rdbDAF.Checked = (_IdentEnCours.Statut == Statut.dgf);
                    rdbOQN.Checked = (_IdentEnCours.Statut == Statut.oqn);
                    cbAnnee.Text = _IdentEnCours.Annee.ToString();
                    if (Quatevia.ENCC.AramisBase.SERVICE.Etat.ChampPMSI == Quatevia.ENCC.AramisBase.DOMAINE.champPMSI.MCO)
                    {
                        rdbEncOui.Checked = _IdentEnCours.ParticipationEnc;
                        rdbEncNon.Checked = !_IdentEnCours.ParticipationEnc;
                    }
                }
                else
                {
                    txtFiness.Text = "";
                    txtRaisonSociale.Text = "";
                    rdbDAF.Checked = false;
                    rdbOQN.Checked = false;
                    cbAnnee.Text = Convert.ToString(Etat.ANNEE_EN_COURS);
                }
            }
            catch (Exception ex) { TraiterErreur(ex); }
        }


        /// <summary>
        /// Vérifie si l'utilisateur a modifié les informations de l'établissement
        /// </summary>
        /// <returns></returns>
        private bool SaisieModifiee()
        {
            bool bRetour = false;
            try
            {
                // No selected row counts as no change; otherwise the selected row's object becomes
                // _IdentEnCours as a side effect before the comparison.
                if (grEtablissements.SelectedRows.Count <= 0)
                    return false;
                _IdentEnCours = grEtablissements.SelectedRows.Count > 0 ? ((Etablissement)grEtablissements.SelectedRows[0].DataBoundItem) : null;
                if (_IdentEnCours == null)
                    return false;
                // A difference in the FINESS, raison sociale or year text makes the result true;
                // failing that, a checked status radio that differs from the stored status, then,
                // under MCO only, a differing ENC radio. With neither status radio checked, the
                // status counts as unchanged.
                bRetour = !txtFiness.Text.Equals(_IdentEnCours.FINESS) ||
                                !txtRaisonSociale.Text.Equals(_IdentEnCours.RaisonSociale) ||
                                !cbAnnee.Text.Equals(_IdentEnCours.Annee);
                if (!bRetour)
                {
                    if (rdbDAF.Checked && _IdentEnCours.Statut != Statut.dgf)
                        bRetour = true;
                    else if (rdbOQN.Checked && _IdentEnCours.Statut != Statut.oqn)
                            bRetour = true;
                }
                if (!bRetour && Quatevia.ENCC.AramisBase.SERVICE.Etat.ChampPMSI == Quatevia.ENCC.AramisBase.DOMAINE.champPMSI.MCO)
                {
                    if (rdbEncOui.Checked && !_IdentEnCours.ParticipationEnc)
                        bRetour = true;
                    else if (rdbEncNon.Checked && _IdentEnCours.ParticipationEnc)
                        bRetour = true;
                }
            }
            catch (Exception ex) { TraiterErreur(ex); }
            return bRetour;
        }


        /// <summary>
        /// Vérifie si les informations saisies par l'utilisateur sont valides
        /// </summary>
        /// <returns></returns>
        public bool VerifierSaisie()
        {
            bool bRetour = false;
            try
            {
                if (grEtablissements.SelectedRows.Count <= 0)
                    return false;
                // Keys FINESS#Annee of every other establishment (compared by Id) are collected;
                // two other establishments with the same key would make Add throw, and that error
                // goes to TraiterErreur with a false result.
                Dictionary<string, int> listeIFF = new Dictionary<string, int>();
                foreach (Etablissement etabListe in _listeEtab)
                {
                    if (_IdentEnCours != null && _IdentEnCours.Id != etabListe.Id)
                        listeIFF.Add(etabListe.FINESS + "#" + etabListe.Annee, etabListe.Id);
                }

                // The checks run in order: key already used, FINESS format through VerifFiness,
                // non-empty raison sociale, a checked status; the first one that fails throws and
                // stops the rest.
                if (listeIFF.ContainsKey(txtFiness.Text.Trim().ToUpper() + "#" + cbAnnee.Text))
                    throw new AramisInfoException("Cet établissement est déjà référencé. Veuillez utiliser le dispositif de sélection.");
                // The trimmed FINESS is written back to the box, so the save stores it without
                // surrounding spaces.
                txtFiness.Text = txtFiness.Text.Trim();
                if (!EtablissementSrv.VerifFiness(txtFiness.Text))
                    throw new AramisInfoException("Un FINESS Etablissement est composé de 9 chiffres.");
                if (string.IsNullOrEmpty(txtRaisonSociale.Text))
                    throw new AramisInfoException("Le nom de l'établissement est obligatoire.");
                if (!rdbDAF.Checked && !rdbOQN.Checked)
                    throw new AramisInfoException("Le statut de l'établissement est obligatoire.");
                bRetour = true;

            }
            catch (AramisInfoException ex)
            {
                // Validation messages get the "Information" window title and are rethrown, passing
                // through EnregistrerEtablissement up to the button handlers, whose catch blocks
                // hand them to AfficherErreur.
                ex.TitreFenetre = "Information";
                throw ex;
            }

            catch (Exception ex) { TraiterErreur(ex); }
            return bRetour;
        }

        #endregion


        /// <summary>
        /// Double-clicking a row behaves like the "Sélectionner l'établissement" button on the
        /// current row; errors here are shown with MessageEnc.MessageError instead of
        /// AfficherErreur.
        /// </summary>
        private void grEtablissements_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (grEtablissements.CurrentRow != null)
                    btSelectionner_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageEnc.MessageError(this.Text, ex.Message);
            }
        }
    }
}
