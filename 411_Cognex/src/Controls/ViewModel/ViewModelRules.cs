/*
 * Keeps validation rules for a view model, grouped by property name, and tracks which rules need
 * to be evaluated again. The constructor subscribes to the owner's PropertyChanged, and each
 * change marks the rules for that property dirty without running them. Validate runs the dirty
 * rules for one key and combines the error texts of the failing ones. FetchAll and HasErrors only
 * read the results cached by earlier Validate calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Cognex.Controls.ViewModel
{
    internal class ViewModelRules
    {
        /// <summary>
        /// Lists are created on demand by GetRulesFor, so looking up an unknown key, even from
        /// Validate, Remove or a property change, adds an empty entry.
        /// </summary>
        private readonly Dictionary<string, List<ViewModelRule>> mRules;

        private readonly BaseViewModel mOwner;

        public ViewModelRules(BaseViewModel owner)
        {
            this.mRules = new Dictionary<string, List<ViewModelRule>>();
            this.mOwner = owner;
            this.mOwner.PropertyChanged += this.mOwner_PropertyChanged;
        }

        public bool HasErrors
        {
            get
            {
                // Reads cached results only. A rule that has never been validated reports no
                // error, so this stays false until Validate has run.
                return this.mRules.SelectMany(p => p.Value).Any(r => r.HasError);
            }
        }

        /// <summary>
        /// All joins every text with a newline, while First and Last take a single end. An empty
        /// sequence, or an op outside these three, yields an empty string. The sequence is lazy, so
        /// when it comes from Validate with First, only the rules up to the first failing one are
        /// evaluated.
        /// </summary>
        private string AggregateErrors(IEnumerable<ViewModelRule> rules, RuleAggregateOperation op)
        {
            var message = string.Empty;
            switch (op)
            {
                case RuleAggregateOperation.All:
                    message = string.Join(Environment.NewLine, rules.Select(r => r.ErrorText));
                    break;
                case RuleAggregateOperation.First:
                    var first = rules.FirstOrDefault();
                    if (first != null)
                    {
                        message = first.ErrorText;
                    }

                    break;
                case RuleAggregateOperation.Last:
                    var last = rules.LastOrDefault();
                    if (last != null)
                    {
                        message = last.ErrorText;
                    }

                    break;
            }

            return message;
        }
        /// <summary>
        /// Only marks every rule dirty; nothing is evaluated until the next Validate for each key.
        /// </summary>
        public void Refresh()
        {
            var allRules = this.mRules.SelectMany(p => p.Value);
            foreach (var rule in allRules)
            {
                rule.Refresh();
            }
        }

        public string Validate(string key, RuleAggregateOperation op = RuleAggregateOperation.All)
        {
            // ViewModelRule.Validate returns true when a rule fails, so this filter keeps the
            // failing rules. A rule that is not dirty returns its last result without running
            // again.
            var query = this.GetRulesFor(key).Where(r => r.Validate());
            return this.AggregateErrors(query, op);
        }

        public string FetchAll(RuleAggregateOperation op = RuleAggregateOperation.All)
        {
            // Nothing is evaluated here; the query collects the rules whose last Validate failed.
            var query = this.mRules.SelectMany(p => p.Value).Where(r => r.HasError);
            return this.AggregateErrors(query, op);

        }

        public void Add(string key, Func<bool> rule, Func<string> errorMessage)
        {
            // The same predicate may be added more than once, and each copy becomes a separate
            // rule.
            var rules = this.GetRulesFor(key);
            rules.Add(new ViewModelRule(rule, errorMessage));
        }

        public bool RemoveAll(string key)
        {
            // Drops the key's whole list; returns false if the key was absent.
            return this.mRules.Remove(key);
        }

        public bool Remove(string key, Func<bool> rule)
        {
            var ruleList = this.GetRulesFor(key);
            // Matching uses delegate equality, so the caller must pass the delegate that was
            // added, or one with the same method and target. Returns true if any rule was removed.
            var result = ruleList.RemoveAll(r => r.Matches(rule));
            return result > 0;
        }

        private List<ViewModelRule> GetRulesFor(string key)
        {
            List<ViewModelRule> rules;
            if (!this.mRules.TryGetValue(key, out rules))
            {
                rules = new List<ViewModelRule>();
                this.mRules[key] = rules;
            }

            return rules;
        }

        private void mOwner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or whitespace property name is ignored, so no rule is marked dirty for it.
            if (string.IsNullOrWhiteSpace(e.PropertyName))
            {
                return;
            }

            var rules = this.GetRulesFor(e.PropertyName);
            rules.ForEach(r => r.Refresh());
        }

        /// <summary>
        /// Caches the outcome of one predicate until Refresh marks it dirty. It starts dirty, so
        /// the first Validate always evaluates.
        /// </summary>
        private class ViewModelRule
        {
            private readonly Func<bool> mIsValid;
            private readonly Func<string> mErrorMessage;
            private bool mIsDirty = true;

            public ViewModelRule(Func<bool> isValid, Func<string> errorMessage)
            {
                this.mIsValid = isValid;
                this.mErrorMessage = errorMessage;
            }

            public string ErrorText { get; private set; }

            public bool HasError { get; private set; }

            public void Refresh()
            {
                this.mIsDirty = true;
            }

            public bool Validate()
            {
                if (this.mIsDirty)
                {
                    this.mIsDirty = false;
                    this.HasError = false;
                    this.ErrorText = string.Empty;
                    // A throwing predicate or message function counts as a failure, and the
                    // exception's message becomes the error text.
                    try
                    {
                        if (!this.mIsValid())
                        {
                            this.HasError = true;

                            this.ErrorText = this.mErrorMessage();
                        }
                    }
                    catch (Exception e)
                    {
                        this.HasError = true;
                        this.ErrorText = e.Message;
                    }
                }

                // True means the rule failed.
                return this.HasError;
            }

            public bool Matches(Func<bool> rule)
            {
                return this.mIsValid == rule;
            }
        }
    }
}
