// Fills a select with rows from a JSON list, then selects the given value.
function fillSelect(url, select, valueField, textField, selected) {
    return $.getJSON(url, function (rows) {
        $.each(rows, function (i, row) {
            $('<option>').val(row[valueField]).text(row[textField]).appendTo(select);
        });
        if (selected !== undefined) {
            $(select).val(selected);
        }
    });
}

// Shows a failed API call in an element: its response text, or its status when there is none.
function showFailure(target) {
    return function (xhr) {
        $(target).text('Failed: ' + (xhr.responseText || xhr.status));
    };
}

function postJson(url, data) {
    return $.ajax({ url: url, type: 'POST', contentType: 'application/json', data: JSON.stringify(data) });
}

// Looks up an item code and fills the row's item id, description, unit and quantity on hand.
function lookUpItem(row) {
    var code = $(row).find('.item-code').val();
    return $.getJSON('/api/ItemApi/GetItemGeneralDetails', { itemCode: code })
        .done(function (item) {
            $(row).find('.item-id').val(item.itemId);
            $(row).find('.item-info').text(item.itemDecsiption + ' (' + item.units + ', on hand ' + item.quantity + ')');
        })
        .fail(function () {
            $(row).find('.item-id').val('');
            $(row).find('.item-info').text('Unknown item code');
        });
}

// Reads the inputs with a data-field inside an element into an object, leaving empty ones out.
function fieldsOf(element) {
    var data = {};
    $(element).find('[data-field]').each(function () {
        var value = this.type === 'checkbox' ? this.checked : $(this).val();
        if (value !== '') {
            data[$(this).data('field')] = value;
        }
    });
    return data;
}

// Adds a line like the first one, emptied.
function addLine(table) {
    var row = $(table).find('.line').first().clone();
    row.find('input').val('');
    row.find('.item-info').text('');
    row.appendTo(table);
}

$(document).on('change', '.item-code', function () {
    lookUpItem($(this).closest('.line'));
});

// Saves a form of a header and lines (GRN, issue): the header through headerUrl, each line with the
// header's new id through lineUrl, then the whole form, fields named header.Field and
// lines[i].Field, to the journal, which moves the stock.
function saveWithLines(form, headerUrl, lineUrl, idField, journalUrl, outcome) {
    var header = $(form).find('.header'), rows = $(form).find('.line');
    var prefix = $(form).data('header'), linePrefix = $(form).data('lines');
    header.find('[data-field]').each(function () {
        this.name = prefix + '.' + $(this).data('field');
    });
    rows.each(function (i) {
        $(this).find('[data-field]').each(function () {
            this.name = linePrefix + '[' + i + '].' + $(this).data('field');
        });
    });
    postJson(headerUrl, fieldsOf(header)).done(function (id) {
        header.find('[data-field=' + idField + ']').val(id);
        var saves = rows.map(function () {
            var line = fieldsOf(this);
            line[idField] = id;
            return postJson(lineUrl, line);
        }).get();
        $.when.apply($, saves).done(function () {
            $.post(journalUrl, $(form).serialize()).done(function () {
                $(outcome).text('Saved with id ' + id + ', ' + rows.length + ' line(s); stock updated.');
            }).fail(showFailure(outcome));
        }).fail(showFailure(outcome));
    }).fail(showFailure(outcome));
}
