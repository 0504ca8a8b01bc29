/*
 * Converts entities from the DbEntities namespace into their obsario.Model counterparts by copying
 * each listed property under the same name, with no conversion or validation. Every single-object
 * mapper returns null for null input. Many of them also have an IEnumerable overload that wraps
 * the mapper in a lazy Select, so a null element becomes a null model. For AxeValeur, a generic
 * entry point checks the entity's runtime type and the requested model type, then hands off to the
 * Client, PaymentMethod or plain AxeValeur mapper. ClientModel also has a model-to-model copy that
 * carries extra fields and sends its Grantings and Repartition lists through separate mappers.
 */
using System.Linq;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider.AutoMapper
{
    /// <summary>
    /// Mapping DbEntities objet to Model object (type and properties name identical) 
    /// </summary>
    public partial class SourceMapper
    {
        /// <summary>
        /// Copies the five VehiculeDocument fields one to one. Document_ID keeps its underscore on
        /// both sides. A null entity gives a null model, so the collection overload below passes
        /// null elements through rather than throwing.
        /// </summary>
        public obsario.Model.VehiculeDocumentModel MapToVehiculeDocumentModel(obsario.Mobile.Provider.DbEntities.VehiculeDocument vehiculeDocument)
        {
            if (vehiculeDocument == null)
                return null;
            
            return new obsario.Model.VehiculeDocumentModel
            {
                Comment = vehiculeDocument.Comment,
                ID = vehiculeDocument.ID,
                Type = vehiculeDocument.Type,
                VehiculeID = vehiculeDocument.VehiculeID,
                Document_ID = vehiculeDocument.Document_ID,
            };
        }
        
        /// <summary>
        /// The result is lazy: nothing is mapped until it is enumerated. Each enumeration calls the
        /// single-item mapper again and builds fresh model instances, so two passes give objects
        /// that are not reference-equal. A null sequence makes Enumerable.Select throw
        /// ArgumentNullException at once. Call ToList when the models must keep their identity or
        /// be edited.
        /// </summary>
        public System.Collections.Generic.IEnumerable<obsario.Model.VehiculeDocumentModel> MapToVehiculeDocumentModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.VehiculeDocument> vehiculeDocuments)
        {
            // The method group resolves to the single-entity overload, because only that overload
            // matches Func<VehiculeDocument, VehiculeDocumentModel>.
            return vehiculeDocuments.Select(MapToVehiculeDocumentModel);
        }
        
        /// <summary>
        /// Copies the four AxeValeurGranting fields. Id is spelled with a lowercase d here on both
        /// the entity and the model, unlike the ID used by most other mappers in this class.
        /// </summary>
        public obsario.Model.AxeValeurGrantingModel MapToAxeValeurGrantingModel(obsario.Mobile.Provider.DbEntities.AxeValeurGranting axeValeurGranting)
        {
            if (axeValeurGranting == null)
                return null;
            
            return new obsario.Model.AxeValeurGrantingModel
            {
                AxeValeurID = axeValeurGranting.AxeValeurID,
                EntityID = axeValeurGranting.EntityID,
                Id = axeValeurGranting.Id,
                LastModificationDate = axeValeurGranting.LastModificationDate,
            };
        }
        
        public System.Collections.Generic.IEnumerable<obsario.Model.AxeValeurGrantingModel> MapToAxeValeurGrantingModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.AxeValeurGranting> axeValeurGrantings)
        {
            // Deferred like the other collection overloads. Each element goes through the
            // single-item mapper only when the sequence is walked.
            return axeValeurGrantings.Select(MapToAxeValeurGrantingModel);
        }
        
        /// <summary>
        /// Flat copy of the Account entity into AccountModel. Each value is assigned directly, with
        /// no conversion, validation or defaulting. A model property not listed here keeps whatever
        /// AccountModel's construction gives it. A property added to the entity therefore needs a
        /// matching line here, or its value is silently not carried over.
        /// </summary>
        public obsario.Model.AccountModel MapToAccountModel(obsario.Mobile.Provider.DbEntities.Account account)
        {
            if (account == null)
                return null;
            
            // Object-initializer assignments run after the AccountModel constructor, so they
            // overwrite any defaults it sets for these properties.
            return new obsario.Model.AccountModel
            {
                AccountingAllocationEnabled = account.AccountingAllocationEnabled,
                AccountSlaveState = account.AccountSlaveState,
                AdvancePaymentManualHybridAffectedInDay = account.AdvancePaymentManualHybridAffectedInDay,
                AdvancePaymentMode = account.AdvancePaymentMode,
                AllowUserWithoutMail = account.AllowUserWithoutMail,
                ApiThrottleProfileName = account.ApiThrottleProfileName,
                AuditActiveUsers = account.AuditActiveUsers,
                AuditUserActions = account.AuditUserActions,
                AutoCreateAxisValueFromUserImport = account.AutoCreateAxisValueFromUserImport,
                AutoRenewPayment = account.AutoRenewPayment,
                AutoResourceImportsEnable = account.AutoResourceImportsEnable,
                BillingFrequency = account.BillingFrequency,
                BillingSpecial = account.BillingSpecial,
                BudgetInsightToken = account.BudgetInsightToken,
                BusinessProviderID = account.BusinessProviderID,
                CanModifyExpenseInApproval = account.CanModifyExpenseInApproval,
                CanModifyExpenseInCheckingOrAccounting = account.CanModifyExpenseInCheckingOrAccounting,
                CommercialMail = account.CommercialMail,
                ConnectAsActivated = account.ConnectAsActivated,
                ConsultantMail = account.ConsultantMail,
                ContactOrigin = account.ContactOrigin,
                CreationDate = account.CreationDate,
                DailyAllowanceActivated = account.DailyAllowanceActivated,
                DefaultReportNameFormat = account.DefaultReportNameFormat,
                DevSoldAmount = account.DevSoldAmount,
                EbpServiceProvisionClientCode = account.EbpServiceProvisionClientCode,
                EbpServiceProvisionQuoteNumber = account.EbpServiceProvisionQuoteNumber,
                EbpSubscriptionClientCode = account.EbpSubscriptionClientCode,
                EbpSubscriptionQuoteNumber = account.EbpSubscriptionQuoteNumber,
                EntitiesSize = account.EntitiesSize,
                ExpenseCheckFlagActivated = account.ExpenseCheckFlagActivated,
                ExternalArchivingEnabled = account.ExternalArchivingEnabled,
                ExternalReference = account.ExternalReference,
                FacturationComment = account.FacturationComment,
                FacturationName = account.FacturationName,
                GoLiveDate = account.GoLiveDate,
                GroupName = account.GroupName,
                ID = account.ID,
                InternalGuestsByCompany = account.InternalGuestsByCompany,
                InternalMailActivated = account.InternalMailActivated,
                IsExpertComptable = account.IsExpertComptable,
                GalratixID = account.GalratixID,
                MissionOrderActivated = account.MissionOrderActivated,
                MissionOrderPluralNameTradCode = account.MissionOrderPluralNameTradCode,
                MissionOrderSingularNameTradCode = account.MissionOrderSingularNameTradCode,
                PartnerID = account.PartnerID,
                PasswordForceMajMin = account.PasswordForceMajMin,
                PasswordForceNumber = account.PasswordForceNumber,
                PasswordForceSpeChar = account.PasswordForceSpeChar,
                PasswordMinLength = account.PasswordMinLength,
                PriceFrozenUntil = account.PriceFrozenUntil,
                ProbatingArchiving = account.ProbatingArchiving,
                PublicApiAllowedIP = account.PublicApiAllowedIP,
                PublicApiEnabled = account.PublicApiEnabled,
                PublicApiSecret = account.PublicApiSecret,
                ReportNumberingType = account.ReportNumberingType,
                ResellerBillingDetailedCompany = account.ResellerBillingDetailedCompany,
                ResellerFacturationMode = account.ResellerFacturationMode,
                ResellerFinalCustomerSellingPrice = account.ResellerFinalCustomerSellingPrice,
                ResellerOvertakingCalculFrequency = account.ResellerOvertakingCalculFrequency,
                SaleDate = account.SaleDate,
                ServiceSoldAmount = account.ServiceSoldAmount,
                SmartScanReadVendor = account.SmartScanReadVendor,
                State = account.State,
                SupplierInvoiceFraudDetectionEnabled = account.SupplierInvoiceFraudDetectionEnabled,
                SupplierInvoiceFraudSecurityPolicyTradCode = account.SupplierInvoiceFraudSecurityPolicyTradCode,
                Type = account.Type,
                UniqueID = account.UniqueID,
                UtmCampaign = account.UtmCampaign,
                UtmMedium = account.UtmMedium,
                UtmSource = account.UtmSource,
                UtmTerm = account.UtmTerm,
                WhiteOrGreyLabel = account.WhiteOrGreyLabel,
                WorkInProgressActivated = account.WorkInProgressActivated,
            };
        }
        
        /// <summary>
        /// Copies AccountID, Key and Value unchanged. Keys are not normalized or deduplicated, so
        /// duplicate keys in the source stay duplicates in the mapped sequence.
        /// </summary>
        public obsario.Model.AccountParamModel MapToAccountParamModel(obsario.Mobile.Provider.DbEntities.AccountParam accountParam)
        {
            if (accountParam == null)
                return null;
            
            return new obsario.Model.AccountParamModel
            {
                AccountID = accountParam.AccountID,
                Key = accountParam.Key,
                Value = accountParam.Value,
            };
        }
        
        public System.Collections.Generic.IEnumerable<obsario.Model.AccountParamModel> MapToAccountParamModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.AccountParam> accountParams)
        {
            // Deferred mapping: a null entry in accountParams yields a null AccountParamModel
            // rather than an exception.
            return accountParams.Select(MapToAccountParamModel);
        }
        
        /// <summary>
        /// Copies the AdvancePayment row as stored, including Deleted. Soft-deleted rows are not
        /// filtered out here, so callers must check Deleted themselves. Amount, DeviseID,
        /// UserDeviseID and UserDeviseConvRate are copied side by side with no conversion applied.
        /// </summary>
        public obsario.Model.AdvancePaymentModel MapToAdvancePaymentModel(obsario.Mobile.Provider.DbEntities.AdvancePayment advancePayment)
        {
            if (advancePayment == null)
                return null;
            
            return new obsario.Model.AdvancePaymentModel
            {
                AdvanceCreatedFromReportID = advancePayment.AdvanceCreatedFromReportID,
                AdvancePaymentManualListID = advancePayment.AdvancePaymentManualListID,
                AffectedUserID = advancePayment.AffectedUserID,
                Amount = advancePayment.Amount,
                Comment = advancePayment.Comment,
                CompanyID = advancePayment.CompanyID,
                CreationUserID = advancePayment.CreationUserID,
                Date = advancePayment.Date,
                Deleted = advancePayment.Deleted,
                DeviseID = advancePayment.DeviseID,
                ExpenseReportID = advancePayment.ExpenseReportID,
                Explanation = advancePayment.Explanation,
                ID = advancePayment.ID,
                Type = advancePayment.Type,
                UniqueID = advancePayment.UniqueID,
                UserDeviseConvRate = advancePayment.UserDeviseConvRate,
                UserDeviseID = advancePayment.UserDeviseID,
            };
        }
        
        /// <summary>
        /// ParentAxeID is copied as a raw id. The parent Axe is not looked up or mapped. Deleted
        /// rows map like any other row.
        /// </summary>
        public obsario.Model.AxeModel MapToAxeModel(obsario.Mobile.Provider.DbEntities.Axe axe)
        {
            if (axe == null)
                return null;
            
            return new obsario.Model.AxeModel
            {
                AddDuringInput = axe.AddDuringInput,
                ApplyDefaultAxeValueIfStatusHidden = axe.ApplyDefaultAxeValueIfStatusHidden,
                CategTypeSpecific = axe.CategTypeSpecific,
                CategTypeSpecificCode = axe.CategTypeSpecificCode,
                CompanyID = axe.CompanyID,
                CreatedByUser = axe.CreatedByUser,
                DefaultCheckboxValue = axe.DefaultCheckboxValue,
                Deleted = axe.Deleted,
                ID = axe.ID,
                ImpactRebillableRankOrder = axe.ImpactRebillableRankOrder,
                ParentAxeID = axe.ParentAxeID,
                RankOrder = axe.RankOrder,
                SpecificCode = axe.SpecificCode,
                TradCode = axe.TradCode,
                Type = axe.Type,
                UniqueID = axe.UniqueID,
                UseCustomApprover = axe.UseCustomApprover,
            };
        }
        
        /// <summary>
        /// Maps each Axe lazily through the single-item overload. Order and count of the input are
        /// preserved, null elements included.
        /// </summary>
        public System.Collections.Generic.IEnumerable<obsario.Model.AxeModel> MapToAxeModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.Axe> axes)
        {
            return axes.Select(MapToAxeModel);
        }
        
        /// <summary>
        /// Copies one AxeStatusInCateg row, keyed by its AxeID and ExpenseCategoryID. Related rows
        /// such as PrefillAxeValeurID and DeviseID are copied only as ids, never resolved.
        /// </summary>
        public obsario.Model.AxeStatusInCategModel MapToAxeStatusInCategModel(obsario.Mobile.Provider.DbEntities.AxeStatusInCateg axeStatusInCateg)
        {
            if (axeStatusInCateg == null)
                return null;
            
            return new obsario.Model.AxeStatusInCategModel
            {
                Amount = axeStatusInCateg.Amount,
                AxeID = axeStatusInCateg.AxeID,
                DefaultRebillableValue = axeStatusInCateg.DefaultRebillableValue,
                DefaultValue = axeStatusInCateg.DefaultValue,
                DeviseID = axeStatusInCateg.DeviseID,
                ExpenseCategoryID = axeStatusInCateg.ExpenseCategoryID,
                ForcedReimbursableValue = axeStatusInCateg.ForcedReimbursableValue,
                ID = axeStatusInCateg.ID,
                PrefillAxeValeurID = axeStatusInCateg.PrefillAxeValeurID,
                PrefillType = axeStatusInCateg.PrefillType,
                ShowGMapsAlert = axeStatusInCateg.ShowGMapsAlert,
                Status = axeStatusInCateg.Status,
                VisibleWithRights = axeStatusInCateg.VisibleWithRights,
            };
        }
        
        public System.Collections.Generic.IEnumerable<obsario.Model.AxeStatusInCategModel> MapToAxeStatusInCategModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.AxeStatusInCateg> axeStatusInCategs)
        {
            // Deferred Select over the single-item mapper, so a null element maps to null.
            return axeStatusInCategs.Select(MapToAxeStatusInCategModel);
        }
        
        /// <summary>
        /// Polymorphic entry point. The entity's runtime type and the requested TTarget together
        /// pick which concrete mapper runs. With TTarget = ClientModel and a Client entity, the
        /// first case returns MapToClientModel's result. With TTarget = AxeValeurModel and a plain
        /// AxeValeur, the base-type case returns MapToAxeValeurModel's result. A pairing that fits
        /// no case throws ArgumentException.
        /// </summary>
        public TTarget MapToAxeValeurModel<TTarget>(obsario.Mobile.Provider.DbEntities.AxeValeur axeValeur)
            where TTarget : obsario.Model.AxeValeurModel
        {
            // Case order matters. The specific Client and PaymentMethod patterns are tested before
            // the general AxeValeur pattern; otherwise the general case would also claim those
            // entities and they would lose their specific fields.
            switch (axeValeur)
            {
                // The guard holds when a ClientModel can be assigned to TTarget, for example when
                // TTarget is ClientModel itself. If it fails, a Client entity falls through to the
                // later cases.
                case DbEntities.Client dbEntitiesClient when typeof(TTarget).IsAssignableFrom(typeof(obsario.Model.ClientModel)):
                    // The cast goes through object because C# cannot convert a concrete
                    // ClientModel straight to a type parameter. It cannot fail at runtime, because
                    // the guard has already proved the assignment valid.
                    return (TTarget)(object)MapToClientModel(dbEntitiesClient);
                case DbEntities.PaymentMethod dbEntitiesPaymentMethod when typeof(TTarget).IsAssignableFrom(typeof(obsario.Model.PaymentMethodModel)):
                    return (TTarget)(object)MapToPaymentMethodModel(dbEntitiesPaymentMethod);
                // Type patterns never match null, so a null entity passes the first two cases and
                // lands here. default(TTarget) is null because the constraint makes TTarget a
                // reference type.
                case null:
                    return default(TTarget);
                // Because of the constraint, this guard is true only when TTarget is exactly
                // AxeValeurModel. For example, TTarget = ClientModel with a plain AxeValeur entity
                // fails here and throws in the default case.
                case DbEntities.AxeValeur axeValeurValue when typeof(TTarget).IsAssignableFrom(typeof(obsario.Model.AxeValeurModel)):
                    // The call has no type argument and TTarget cannot be inferred from it, so it
                    // binds to the non-generic overload below rather than recursing.
                    return (TTarget)(object)MapToAxeValeurModel(axeValeurValue);
                default:
                    // axeValeur is never null here, because null was handled above, so GetType()
                    // is safe. The message names both the entity type and the requested model
                    // type.
                    throw new System.ArgumentException($"Cannot map {axeValeur.GetType()} to {typeof(TTarget)} as there is no known type mapping", nameof(axeValeur));
            }
            
        }
        
        /// <summary>
        /// Builds a base AxeValeurModel whatever the runtime type of the entity. Given a Client
        /// entity, it drops the client-only fields such as Address, so use the generic overload
        /// when subtypes must be kept.
        /// </summary>
        public obsario.Model.AxeValeurModel MapToAxeValeurModel(obsario.Mobile.Provider.DbEntities.AxeValeur axeValeur)
        {
            if (axeValeur == null)
                return null;
            
            return new obsario.Model.AxeValeurModel
            {
                AxeID = axeValeur.AxeID,
                Code = axeValeur.Code,
                CreationDate = axeValeur.CreationDate,
                CreationUserID = axeValeur.CreationUserID,
                Deleted = axeValeur.Deleted,
                ID = axeValeur.ID,
                ImpactRebillableValue = axeValeur.ImpactRebillableValue,
                MakeCommentMandatory = axeValeur.MakeCommentMandatory,
                ParentAxeValeurID = axeValeur.ParentAxeValeurID,
                RestreintGrantings = axeValeur.RestreintGrantings,
                TradCode = axeValeur.TradCode,
                UniqueID = axeValeur.UniqueID,
                UserCanChangeRebillable = axeValeur.UserCanChangeRebillable,
                ValidityDateFrom = axeValeur.ValidityDateFrom,
                ValidityDateTo = axeValeur.ValidityDateTo,
            };
        }
        
        /// <summary>
        /// Each element is dispatched on its own runtime type, so one sequence can yield Client,
        /// PaymentMethod and plain models under the same TTarget. An element that fits no case
        /// throws only when enumeration reaches it, not when this method is called.
        /// </summary>
        public System.Collections.Generic.IEnumerable<TTarget> MapToAxeValeurModel<TTarget>(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.AxeValeur> axeValeurs)
            where TTarget : obsario.Model.AxeValeurModel
        {
            // The explicit type argument picks the generic single-item overload as the Select
            // delegate.
            return axeValeurs.Select(MapToAxeValeurModel<TTarget>);
        }
        
        /// <summary>
        /// Copies the AxeValeurForfeit row as is. ForfeitAmount is not adjusted, and the
        /// AxeValeurID and ExpenseCategoryID links stay plain ids.
        /// </summary>
        public obsario.Model.AxeValeurForfeitModel MapToAxeValeurForfeitModel(obsario.Mobile.Provider.DbEntities.AxeValeurForfeit axeValeurForfeit)
        {
            if (axeValeurForfeit == null)
                return null;
            
            return new obsario.Model.AxeValeurForfeitModel
            {
                AxeValeurID = axeValeurForfeit.AxeValeurID,
                ExpenseCategoryID = axeValeurForfeit.ExpenseCategoryID,
                ForfeitAmount = axeValeurForfeit.ForfeitAmount,
                ID = axeValeurForfeit.ID,
                UniqueID = axeValeurForfeit.UniqueID,
            };
        }
        
        public System.Collections.Generic.IEnumerable<obsario.Model.AxeValeurForfeitModel> MapToAxeValeurForfeitModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.AxeValeurForfeit> axeValeurForfeits)
        {
            // Lazy, order-preserving mapping of each forfeit row.
            return axeValeurForfeits.Select(MapToAxeValeurForfeitModel);
        }
        
        /// <summary>
        /// Copies a CardTransaction as stored. Amount/DeviseID and OriginalAmount/OriginalDeviseID
        /// are kept as separate pairs with no conversion between them. ReservedAmount, Status and
        /// JustificationStatus are copied unchanged, so this mapping does not decide whether a
        /// transaction is settled or justified.
        /// </summary>
        public obsario.Model.CardTransactionModel MapToCardTransactionModel(obsario.Mobile.Provider.DbEntities.CardTransaction cardTransaction)
        {
            if (cardTransaction == null)
                return null;
            
            return new obsario.Model.CardTransactionModel
            {
                Amount = cardTransaction.Amount,
                AuthorisationType = cardTransaction.AuthorisationType,
                AuthorizationDate = cardTransaction.AuthorizationDate,
                BalanceAccountId = cardTransaction.BalanceAccountId,
                Category = cardTransaction.Category,
                CreationDate = cardTransaction.CreationDate,
                Description = cardTransaction.Description,
                DeviseID = cardTransaction.DeviseID,
                Direction = cardTransaction.Direction,
                ExpenseID = cardTransaction.ExpenseID,
                ExternalID = cardTransaction.ExternalID,
                Id = cardTransaction.Id,
                IssuedCardId = cardTransaction.IssuedCardId,
                JustificationStatus = cardTransaction.JustificationStatus,
                MCC = cardTransaction.MCC,
                MerchantCity = cardTransaction.MerchantCity,
                MerchantCountry = cardTransaction.MerchantCountry,
                MerchantID = cardTransaction.MerchantID,
                MerchantName = cardTransaction.MerchantName,
                MerchantPostalCode = cardTransaction.MerchantPostalCode,
                OriginalAmount = cardTransaction.OriginalAmount,
                OriginalDeviseID = cardTransaction.OriginalDeviseID,
                ReceivedDate = cardTransaction.ReceivedDate,
                Reference = cardTransaction.Reference,
                RefusalReason = cardTransaction.RefusalReason,
                ReservedAmount = cardTransaction.ReservedAmount,
                SequenceNumber = cardTransaction.SequenceNumber,
                Source = cardTransaction.Source,
                Status = cardTransaction.Status,
                Type = cardTransaction.Type,
                UniqueID = cardTransaction.UniqueID,
                ValueDate = cardTransaction.ValueDate,
            };
        }
        
        /// <summary>
        /// Sets the client-specific fields plus the AxeValeur-style fields from the entity. Name,
        /// ParentTradCode, ParentCode, CreatedBy, Grantings, HasRepartition, Repartition,
        /// ExtraLabel and ClientAddress are not assigned here and keep ClientModel's construction
        /// values, unlike in the model-to-model copy below.
        /// </summary>
        public obsario.Model.ClientModel MapToClientModel(obsario.Mobile.Provider.DbEntities.Client client)
        {
            if (client == null)
                return null;
            
            return new obsario.Model.ClientModel
            {
                Address = client.Address,
                DeviseID = client.DeviseID,
                DistanceFirmToClient = client.DistanceFirmToClient,
                DistanceIsKm = client.DistanceIsKm,
                MileageRebillablePrice = client.MileageRebillablePrice,
                TravelPackageCost = client.TravelPackageCost,
                ID = client.ID,
                AxeID = client.AxeID,
                Code = client.Code,
                CreationDate = client.CreationDate,
                CreationUserID = client.CreationUserID,
                Deleted = client.Deleted,
                ImpactRebillableValue = client.ImpactRebillableValue,
                MakeCommentMandatory = client.MakeCommentMandatory,
                ParentAxeValeurID = client.ParentAxeValeurID,
                RestreintGrantings = client.RestreintGrantings,
                TradCode = client.TradCode,
                UniqueID = client.UniqueID,
                UserCanChangeRebillable = client.UserCanChangeRebillable,
                ValidityDateFrom = client.ValidityDateFrom,
                ValidityDateTo = client.ValidityDateTo,
            };
        }
        
        /// <summary>
        /// Copies a ClientModel into a new ClientModel. It covers every field the entity mapper
        /// sets plus the model-only ones, so changes to scalar properties of the result do not
        /// touch the source object.
        /// </summary>
        public obsario.Model.ClientModel MapToClientModel(obsario.Model.ClientModel source)
        {
            if (source == null)
                return null;
            
            // Uses plain assignments instead of an initializer so that the two list properties
            // below can be set conditionally.
            var result = new obsario.Model.ClientModel();
            result.Address = source.Address;
            result.DeviseID = source.DeviseID;
            result.DistanceFirmToClient = source.DistanceFirmToClient;
            result.DistanceIsKm = source.DistanceIsKm;
            result.MileageRebillablePrice = source.MileageRebillablePrice;
            result.TravelPackageCost = source.TravelPackageCost;
            result.ID = source.ID;
            result.AxeID = source.AxeID;
            result.Code = source.Code;
            result.CreationDate = source.CreationDate;
            result.CreationUserID = source.CreationUserID;
            result.Deleted = source.Deleted;
            result.ImpactRebillableValue = source.ImpactRebillableValue;
            result.MakeCommentMandatory = source.MakeCommentMandatory;
            result.ParentAxeValeurID = source.ParentAxeValeurID;
            result.RestreintGrantings = source.RestreintGrantings;
            result.TradCode = source.TradCode;
            result.UniqueID = source.UniqueID;
            result.UserCanChangeRebillable = source.UserCanChangeRebillable;
            result.ValidityDateFrom = source.ValidityDateFrom;
            result.ValidityDateTo = source.ValidityDateTo;
            result.Name = source.Name;
            result.ParentTradCode = source.ParentTradCode;
            result.ParentCode = source.ParentCode;
            result.CreatedBy = source.CreatedBy;
            // MapToListOfGrantingsModel is called only for a non-null list, so a missing list
            // stays null instead of being handed to that method.
            if (source.Grantings != null)
            {
                result.Grantings = MapToListOfGrantingsModel(source.Grantings);
            }
            else
            {
                result.Grantings = null;
            }
            
            // HasRepartition is copied independently of Repartition. A source with HasRepartition
            // true and a null Repartition keeps that exact combination.
            result.HasRepartition = source.HasRepartition;
            // Same null rule as Grantings: Repartition goes through
            // MapToListOfExportAccountingAnalyticGroupModel only when present.
            if (source.Repartition != null)
            {
                result.Repartition = MapToListOfExportAccountingAnalyticGroupModel(source.Repartition);
            }
            else
            {
                result.Repartition = null;
            }
            
            result.ExtraLabel = source.ExtraLabel;
            result.ClientAddress = source.ClientAddress;
            return result;
        }
        
        /// <summary>
        /// Works on ClientModel sequences, not entities. Each element is copied lazily through the
        /// model-to-model overload.
        /// </summary>
        public System.Collections.Generic.IEnumerable<obsario.Model.ClientModel> MapToClientModel(System.Collections.Generic.IEnumerable<obsario.Model.ClientModel> clients)
        {
            // Because the element type is ClientModel, the method group binds to the
            // ClientModel-to-ClientModel overload, not the entity one.
            return clients.Select(MapToClientModel);
        }
        
        /// <summary>
        /// Copies the country settings unchanged. VatDecimalRound, Culture and DateFormatID are
        /// passed through raw, with no checks against other records.
        /// </summary>
        public obsario.Model.CountryModel MapToCountryModel(obsario.Mobile.Provider.DbEntities.Country country)
        {
            if (country == null)
                return null;
            
            return new obsario.Model.CountryModel
            {
                Culture = country.Culture,
                CurrencyBeforeAmount = country.CurrencyBeforeAmount,
                DateFormatID = country.DateFormatID,
                DeviseID = country.DeviseID,
                ExternalArchivingActivationDate = country.ExternalArchivingActivationDate,
                ExternalArchivingModule = country.ExternalArchivingModule,
                ID = country.ID,
                IsInEurope = country.IsInEurope,
                Name = country.Name,
                UniqueID = country.UniqueID,
                VatDecimalRound = country.VatDecimalRound,
            };
        }
        
        /// <summary>
        /// Copies both Format and FormatLong strings and the MonthFirst flag as stored. Nothing
        /// here parses or checks the patterns.
        /// </summary>
        public obsario.Model.DateFormatModel MapToDateFormatModel(obsario.Mobile.Provider.DbEntities.DateFormat dateFormat)
        {
            if (dateFormat == null)
                return null;
            
            return new obsario.Model.DateFormatModel
            {
                ForAccountingOnly = dateFormat.ForAccountingOnly,
                Format = dateFormat.Format,
                FormatLong = dateFormat.FormatLong,
                ID = dateFormat.ID,
                MonthFirst = dateFormat.MonthFirst,
                UniqueID = dateFormat.UniqueID,
            };
        }
        
        public System.Collections.Generic.IEnumerable<obsario.Model.DateFormatModel> MapToDateFormatModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.DateFormat> dateFormats)
        {
            // Deferred Select: each DateFormat is mapped when enumerated, and null elements stay
            // null.
            return dateFormats.Select(MapToDateFormatModel);
        }
        
        /// <summary>
        /// Copies the Devise row. OnlinePaymentMultiplicator is copied as stored and not applied to
        /// anything here.
        /// </summary>
        public obsario.Model.DeviseModel MapToDeviseModel(obsario.Mobile.Provider.DbEntities.Devise devise)
        {
            if (devise == null)
                return null;
            
            return new obsario.Model.DeviseModel
            {
                Code = devise.Code,
                CodeISO = devise.CodeISO,
                ID = devise.ID,
                Libelle = devise.Libelle,
                OnlinePaymentMultiplicator = devise.OnlinePaymentMultiplicator,
                Sigle = devise.Sigle,
                UniqueID = devise.UniqueID,
            };
        }
        
        public System.Collections.Generic.IEnumerable<obsario.Model.DeviseModel> MapToDeviseModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.Devise> devises)
        {
            // Lazy mapping of each Devise through the single-item overload.
            return devises.Select(MapToDeviseModel);
        }
        
        /// <summary>
        /// Copies the Document row, including hashes and archiving timestamps, exactly as stored.
        /// Hashes are not recomputed. FileExistsOnServer reflects the stored flag, not a check of
        /// the file. Deleted documents are not filtered out.
        /// </summary>
        public obsario.Model.DocumentModel MapToDocumentModel(obsario.Mobile.Provider.DbEntities.Document document)
        {
            if (document == null)
                return null;
            
            return new obsario.Model.DocumentModel
            {
                AIGenerator = document.AIGenerator,
                Deleted = document.Deleted,
                ExternalArchivingCheckDate = document.ExternalArchivingCheckDate,
                ExternalArchivingLastAttemptDate = document.ExternalArchivingLastAttemptDate,
                ExternalArchivingModule = document.ExternalArchivingModule,
                ExternalArchivingProbatingHash = document.ExternalArchivingProbatingHash,
                ExternalArchivingProcessDate = document.ExternalArchivingProcessDate,
                ExternalArchivingRequestDate = document.ExternalArchivingRequestDate,
                ExternalArchivingResultData = document.ExternalArchivingResultData,
                FileExistsOnServer = document.FileExistsOnServer,
                Filename = document.Filename,
                ID = document.ID,
                InitialGetDate = document.InitialGetDate,
                InitialHash = document.InitialHash,
                IsAIGenerated = document.IsAIGenerated,
                JpgToPdfTransformationDate = document.JpgToPdfTransformationDate,
                OwnerID = document.OwnerID,
                ProbatingAttempt = document.ProbatingAttempt,
                ProbatingPdfHash = document.ProbatingPdfHash,
                ProbatingProcessDate = document.ProbatingProcessDate,
                ProbatingRequestDate = document.ProbatingRequestDate,
                RealOwnerID = document.RealOwnerID,
                ReferenceType = document.ReferenceType,
                Source = document.Source,
                Type = document.Type,
                UploadDate = document.UploadDate,
                CreationPlatform = document.CreationPlatform,
            };
        }
        
        public System.Collections.Generic.IEnumerable<obsario.Model.DocumentModel> MapToDocumentModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.Document> documents)
        {
            // Deferred Select over the single-document mapper, so results are rebuilt on each
            // enumeration.
            return documents.Select(MapToDocumentModel);
        }
        
        /// <summary>
        /// Copies one limit rule. Amount, MaxProportionalAmount, Period, CalculationMode and
        /// IsAlert are transferred without evaluating the limit against any expense.
        /// </summary>
        public obsario.Model.ExpenseCategoryLimitModel MapToExpenseCategoryLimitModel(obsario.Mobile.Provider.DbEntities.ExpenseCategoryLimit expenseCategoryLimit)
        {
            if (expenseCategoryLimit == null)
                return null;
            
            return new obsario.Model.ExpenseCategoryLimitModel
            {
                Amount = expenseCategoryLimit.Amount,
                AxeValeurID = expenseCategoryLimit.AxeValeurID,
                CalculationMode = expenseCategoryLimit.CalculationMode,
                ExpenseCategoryID = expenseCategoryLimit.ExpenseCategoryID,
                ID = expenseCategoryLimit.ID,
                IsAlert = expenseCategoryLimit.IsAlert,
                MaxProportionalAmount = expenseCategoryLimit.MaxProportionalAmount,
                Period = expenseCategoryLimit.Period,
                SpecificAxeID = expenseCategoryLimit.SpecificAxeID,
                SpecificValue = expenseCategoryLimit.SpecificValue,
                UniqueID = expenseCategoryLimit.UniqueID,
            };
        }
        
        public System.Collections.Generic.IEnumerable<obsario.Model.ExpenseCategoryLimitModel> MapToExpenseCategoryLimitModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.ExpenseCategoryLimit> expenseCategoryLimits)
        {
            // Lazy mapping of each limit row, preserving input order.
            return expenseCategoryLimits.Select(MapToExpenseCategoryLimitModel);
        }
        
        /// <summary>
        /// Copies the ExpenseID, Key and Value triple unchanged. Duplicate keys for the same
        /// expense are neither merged nor removed.
        /// </summary>
        public obsario.Model.ExpenseMetadataModel MapToExpenseMetadataModel(obsario.Mobile.Provider.DbEntities.ExpenseMetadata expenseMetadata)
        {
            if (expenseMetadata == null)
                return null;
            
            return new obsario.Model.ExpenseMetadataModel
            {
                ExpenseID = expenseMetadata.ExpenseID,
                Key = expenseMetadata.Key,
                Value = expenseMetadata.Value,
            };
        }
        
        public System.Collections.Generic.IEnumerable<obsario.Model.ExpenseMetadataModel> MapToExpenseMetadataModel(System.Collections.Generic.IEnumerable<obsario.Mobile.Provider.DbEntities.ExpenseMetadata> expenseMetadata)
        {
            // Maps lazily. A null expenseMetadata sequence throws ArgumentNullException from
            // Select, while null elements become null models.
            return expenseMetadata.Select(MapToExpenseMetadataModel);
        }
    }
}
